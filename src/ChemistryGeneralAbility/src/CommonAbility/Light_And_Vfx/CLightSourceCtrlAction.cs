/*
 * Keeps a per-instance registry of light source controllers created on the owning object's GO and
 * routes setting calls to them by integer ID. CreateLightSource must run first: it builds a
 * controller from a path, stores it under the ID the controller reports, initialises it and hands
 * that ID back. The setters look the ID up through GetSource and forward the value, and most first
 * reject out-of-range arguments. Each setter logs an error and does nothing on a bad value or an
 * unknown ID, except SetMuitPointsCheck, which ignores unknown IDs silently.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace IxroTix
{
    [Autofac.Register(Singleton = false)]
    class CLightSourceCtrlAction:CommonAbilityBase, ILightSourceCtrlAction
    {
        /// <summary>
        /// Maps the ID each controller reports to that controller; entries are only ever added, by
        /// CreateLightSource.
        /// </summary>
        Dictionary<int, CLightSourceCtrl> SourceList = new Dictionary<int, CLightSourceCtrl>();

        List<int> lightTypeList = null;
        public List<int> LightTypeList
        {
            get
            {
                // Built on first access and then reused; SetLightType rejects any code outside 0,
                // 1 and 2.
                if (lightTypeList == null)
                {
                    lightTypeList = new List<int>()
                    {
                        0,1,2
                    };
                }
                return lightTypeList;
            }
        }

        

        public int CreateLightSource(string path) {

            CLightSourceCtrl script = new CLightSourceCtrl(base.GO, path);


            // int.MinValue marks failure: a controller reporting it is not registered, and the
            // same value is returned so callers can test for it.
            if (script != null && script.GetID() != int.MinValue)
            {
                // Dictionary.Add throws if a controller reports an ID already stored, and Init
                // then never runs.
                SourceList.Add(script.GetID(), script);
                script.Init();
                return script.GetID();
            }
            else
            {
                Debug.LogError("CLightSourceCtrlAction error : create is error");
                return int.MinValue;
            }
        }

        public void SetLightIntensity(int id, float lightIntensity)
        {
            // Zero intensity passes; only negative values are rejected, before the ID is looked
            // up.
            if (lightIntensity < 0) { Debug.LogError("CLightSourceCtrlAction error : lightIntensity is error"); return; }
            CLightSourceCtrl script = GetSource(id);
            
            if(script != null)
            {
                script.SetLightIntensity(lightIntensity);
            }
            else
            {
                Debug.LogError("CLightSourceCtrlAction error : id is null");
            }
        }

        public void SetLightOn(int id, bool isLightOn)
        {
            CLightSourceCtrl script = GetSource(id);

            if (script != null)
            {
                script.SetLightOn(isLightOn);
            }
            else
            {
                Debug.LogError("CLightSourceCtrlAction error : id is null");
            }
        }

        public void SetMuitPointsCheck(int id, Vector3[] pos)
        {
            CLightSourceCtrl script = GetSource(id);

            // Unknown IDs are ignored without a log here, unlike the other setters.
            if (script != null)
            {
                script.SetMuitPointsCheck(pos);
            }
        }

        public void SetLightType(int id,int lightType)
        {
            if (!LightTypeList.Contains(lightType)) { Debug.LogError("CLightSourceCtrlAction error : lightType is error"); return; }
            CLightSourceCtrl script = GetSource(id);

            if (script != null)
            {
                script.SetLightType(lightType);
            }
            else
            {
                Debug.LogError("CLightSourceCtrlAction error : id is null");
            }
        }

        public void SetRange(int id, float range)
        {
            // As with intensity, a range of zero is accepted.
            if (range < 0) { Debug.LogError("CLightSourceCtrlAction error : range is error"); return; }
            CLightSourceCtrl script = GetSource(id);

            if (script != null)
            {
                script.SetRange(range);
            }
            else
            {
                Debug.LogError("CLightSourceCtrlAction error : id is null");
            }
        }

        public void SetSpotAngle(int id, float angle)
        {
            // Both bounds are inclusive: 1 and 179 pass, while 0.5 or 180 are rejected.
            if (angle < 1||angle>179) { Debug.LogError("CLightSourceCtrlAction error : angle is error"); return; }
            CLightSourceCtrl script = GetSource(id);

            if (script != null)
            {
                script.SetSpotAngle(angle);
            }
            else
            {
                Debug.LogError("CLightSourceCtrlAction error : id is null");
            }
        }

        /// <summary>
        /// 获得光源对象
        /// </summary>
        private CLightSourceCtrl GetSource(int id)
        {
            // Returns null rather than throwing for an unknown ID, so each caller decides whether
            // to log.
            if (!SourceList.ContainsKey(id))
            {
                return null;
            }
            return SourceList[id];
        }
    }
}
