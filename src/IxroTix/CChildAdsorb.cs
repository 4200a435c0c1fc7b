/*
 * Adds a ChildAdsorb component to a child found by path and forwards configuration, detection,
 * event and teardown calls to it. The first two Init overloads turn plain integer codes into the
 * component's detection-mode and effect enums. The third Init overload passes its effect code
 * through unchanged. IsAdsorbRelation does not use the wrapped component; it checks any two
 * transforms that carry AdsorbObj.
 */
using UnityEngine;
using VLabGeneralAbility.Adsorb;
using VLabGeneralAbility;
using System;
using System.Collections.Generic;
namespace IxroTix
{
    internal class CChildAdsorb
    {

        /// <summary>
        /// Added in the constructor; every member except IsAdsorbRelation forwards to it.
        /// </summary>
        ChildAdsorb _obj;

        /// <summary>
        /// Adds a new ChildAdsorb on each construction without checking for an existing one. The
        /// child at path must exist, or AddComponent is called on null.
        /// </summary>
        public CChildAdsorb(GameObject rootObject, string path)
        {
            GameObject target = FindUtility.FindChildGameObject(rootObject.transform, path);
            _obj = target.AddComponent<ChildAdsorb>();
        }

        public void ChildDetecting(bool _b)
        {
            _obj.ChildDetecting(_b);
        }

        public void SetDetectFrequency(float _frequency)
        {
            _obj.SetDetectFrequency(_frequency);
        }

        public int GetID()
        {
            return this._obj.GetInstanceID();
        }

        public void Create(UInt64 _entityId, string _path, string _typeName)
        {
            _obj.Create(_entityId, _path, _typeName);
        }

        /// <summary>
        /// Unknown codes fall back: a _detectMode outside 0 to 2 gives Ray, and an _effect outside
        /// 0 to 2 gives Outline.
        /// </summary>
        public void Init(string[] _ps, Camera _detectCam, string _detetcTag="", int _detectMode = 0, int _effect = 0, float _df = 0.5f, bool _needCUS = true)
        {
            AdsorbObj.DetectMode dm;
            // 0 gives Ray, 1 gives sphere and 2 gives Box; e.g. 5 gives Ray.
            switch (_detectMode)
            {
                case 0:
                    dm = AdsorbObj.DetectMode.Ray;
                    break;
                case 1:
                    dm = AdsorbObj.DetectMode.sphere;
                    break;
                case 2:
                    dm = AdsorbObj.DetectMode.Box;
                    break;
                default:
                    dm = AdsorbObj.DetectMode.Ray;
                    break;
            }
            AdsorbEffectManager.AdsorbEffectType adt;
            // 0 gives Outline, 1 gives ChildLight and 2 gives mat; any other value, negative ones
            // included, gives Outline.
            switch (_effect)
            {
                case 0:
                    adt = AdsorbEffectManager.AdsorbEffectType.Outline;
                    break;
                case 1:
                    adt = AdsorbEffectManager.AdsorbEffectType.ChildLight;
                    break;
                case 2:
                    adt = AdsorbEffectManager.AdsorbEffectType.mat;
                    break;
                default:
                    adt = AdsorbEffectManager.AdsorbEffectType.Outline;
                    break;
            }
            _obj.Init(_ps, _detectCam, _detetcTag, dm, adt, _df, _needCUS);
        }

        /// <summary>
        /// Needs no camera or detection mode; it configures by a center offset and a 3D distance,
        /// and uses the same effect codes as the first overload.
        /// </summary>
        public void Init(string[] _parents, Vector3 _centerOffset, float _adsorb3DDistance, string _detetcTag = "", int _effect = 0, bool _ncus = true)
        {

            AdsorbEffectManager.AdsorbEffectType adt;
            switch (_effect)
            {
                case 0:
                    adt = AdsorbEffectManager.AdsorbEffectType.Outline;
                    break;
                case 1:
                    adt = AdsorbEffectManager.AdsorbEffectType.ChildLight;
                    break;
                case 2:
                    adt = AdsorbEffectManager.AdsorbEffectType.mat;
                    break;
                default:
                    adt = AdsorbEffectManager.AdsorbEffectType.Outline;
                    break;
            }

            _obj.Init(_parents, _centerOffset, _adsorb3DDistance, _detetcTag, adt, _ncus);
        }


        /// <summary>
        /// Passes _effect as a raw int together with distance and angle bounds, without the enum
        /// mapping that the other overloads do.
        /// </summary>
        public void Init(string[] _ps, Camera _detectCam, int _effect, float _df, float _max_dist, float _min_dist, float _max_Angle, float _min_angle, string _adsorbTag)
        {
            _obj.Init(_ps, _detectCam, _effect, _df, _max_dist, _min_dist, _max_Angle, _min_angle, _adsorbTag);
        }

        public void SetGHostMat(int index)
        {
            _obj.SetGHostMat(index);
        }

        public void SetGHostPath(GameObject go, string path)
        {
            // Looks up the ghost target with Transform.Find directly under go, not through
            // FindUtility.
            _obj.SetGHostPath(go.transform.Find(path));
        }

        /// <summary>
        /// _euler defaults to zero rotation.
        /// </summary>
        public void SetBoxColliderDetectParams(Vector3 _centerOffest, Vector3 _halfExtents, float _maxDistance, int _maxLayer, Vector3 _euler = default(Vector3))
        {
            _obj.SetBoxColliderDetectParams(_centerOffest, _halfExtents, _maxDistance, _maxLayer, _euler);
        }

        public void SetSphereColliderDetectParams(float _radius, Vector3 _centerOffset, float _maxDistance, int _maxLayer)
        {
            _obj.SetSphereColliderDetectParams(_radius, _centerOffset, _maxDistance, _maxLayer);
        }


        public void WillDestroy()
        {
            _obj.WillDestroy();
        }

        public void RemoveAdsorption()
        {
            _obj.RemoveAdsorption();
        }


        public void AddActionListener(int _type, Action<List<object>> _action)
        {
            _obj.AddActionListener(_type, _action);
        }

        /// <summary>
        /// A null or empty path uses the given transform itself; otherwise FindUtility.FindChild
        /// resolves the descendant. Returns false when either side has no AdsorbObj; otherwise it
        /// defers to AdsorbObj.IsAdsorbRelation.
        /// </summary>
        public bool IsAdsorbRelation(Transform _tran1, string _path_1, Transform _tran2, string _path_2)
        {
            if (!string.IsNullOrEmpty(_path_1))
                _tran1 = FindUtility.FindChild(_tran1, _path_1);
            if (!string.IsNullOrEmpty(_path_2))
                _tran2 = FindUtility.FindChild(_tran2, _path_2);
            AdsorbObj adsorb1 = _tran1.GetComponent<AdsorbObj>();
            AdsorbObj adsorb2 = _tran2.GetComponent<AdsorbObj>();
            if (adsorb1 == null || adsorb2 == null)
                return false;
            return AdsorbObj.IsAdsorbRelation(adsorb1, adsorb2);
        }

        /// <summary>
        /// Returns the component's own result unchanged.
        /// </summary>
        public bool SetPriority(Dictionary<string, int> priorities)
        {
            return this._obj.SetPriority(priorities);
        }
    }
}
