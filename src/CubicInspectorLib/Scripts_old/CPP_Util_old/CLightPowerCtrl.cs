/*
 * Adds a LightPowerCtrl component to an object, or to its child at a path, and forwards
 * illuminance queries and setup calls to it. The constructor refuses a missing child or a target
 * that already has the component, leaving power null. Every method then logs an error and returns
 * without effect, and GetID returns int.MinValue.
 */
using UnityEngine;
using VLabGeneralAbility;

namespace IxroTix
{
    public class CLightPowerCtrl
    {

        private LightPowerCtrl power;

        public CLightPowerCtrl(GameObject obj, string path)
        {
            // Find runs only for a non-empty path; with an empty path only the duplicate check is
            // applied to obj itself.
            Transform objTran = string.IsNullOrEmpty(path) ? null : obj.transform.Find(path);
            if (string.IsNullOrEmpty(path))
            {
                if (obj.GetComponent<LightPowerCtrl>() != null)
                {
                    Debug.LogError("CLightPowerCtrl error : LightPowerCtrl is Already One");
                    return;
                }
                power = obj.AddComponent<LightPowerCtrl>();
            }
            else
            {
                if (objTran == null)
                {
                    Debug.LogError("CLightPowerCtrl error : path is error  and  GameObject is null");
                    return;
                }
                if (objTran.GetComponent<LightPowerCtrl>() != null)
                {
                    Debug.LogError("CLightPowerCtrl error : LightPowerCtrl is Already One");
                    return;
                }
                power = objTran.gameObject.AddComponent<LightPowerCtrl>();
            }
        }

        public int GetID()
        {
            if (power == null)
            {
                Debug.LogError("CLightPowerCtrl  error :  power is null ");
                return int.MinValue;
            }
            return power.GetInstanceID();
        }

        /// <summary>
        /// 获取灯光照度
        /// </summary>
        /// <param name="point">测量点坐标</param>
        /// <returns></returns>
        public float GetLightsLux(Vector3 point)
        {
            // With no component, the float result is int.MinValue converted to float, -2147483648,
            // which callers can test for as a failure value.
            if (power == null)
            {
                Debug.LogError("CLightPowerCtrl  error :  power is null ");
                return int.MinValue;
            }
            return power.GetLightsLux(point);
        }

        /// <summary>
        /// 获取灯光照度
        /// </summary>
        /// <param name="point">测量点坐标</param>
        /// <returns></returns>
        public float GetLightsLuxByName(Vector3 point, string lightname)
        {
            // Returns the same failure value as GetLightsLux; the light name is passed through
            // unchanged.
            if (power == null)
            {
                Debug.LogError("CLightPowerCtrl  error :  power is null ");
                return int.MinValue;
            }
            return power.GetLightsLuxByName(point, lightname);
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {
            // Init and SetMuitPointsCheck only log and return when power is null, so the
            // measurement setup is silently skipped after a failed construction.
            if (power == null)
            {
                Debug.LogError("CLightPowerCtrl  error :  power is null ");
                return;
            }
            power.Init();
        }

        /// <summary>
        /// 设置用于测量的坐标组
        /// </summary>
        /// <param name="pos"></param>
        public void SetMuitPointsCheck(Vector3[] pos)
        {
            if (power == null)
            {
                Debug.LogError("CLightPowerCtrl  error :  power is null ");
                return;
            }
            power.SetMuitPointsCheck(pos);
        }
    }
}
