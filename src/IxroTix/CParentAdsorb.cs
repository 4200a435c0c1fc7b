/*
 * Adds a ParentAdsorb component to a child of a root object and maps the wrapper's integer and
 * list arguments onto its API. Init and ChangeChildSettings translate the codes 0, 1 and 2 into
 * the Distance, Angle and AngleDistance adsorb types, and they ignore any other code. Load zips
 * parallel lists of transforms and paths into a dictionary. IsAdsorbRelation resolves two
 * transforms and asks AdsorbObj whether they are linked. All other calls act on the one component
 * made in the constructor.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using VLabGeneralAbility;
using VLabGeneralAbility.Adsorb;

namespace IxroTix
{
    class CParentAdsorb
    {
        private ParentAdsorb _obj;

        public CParentAdsorb(GameObject rootObject, string path)
        {
            // The path is resolved from rootObject through FindUtility, and the component is added
            // to whatever object that returns.
            GameObject go = FindUtility.FindChildGameObject(rootObject.transform, path);
            _obj = go.AddComponent<ParentAdsorb>();
        }

        public int GetID()
        {
            return _obj.GetInstanceID();
        }

        /// <summary>
        /// 初始化 _obj
        /// </summary>
        public void Create(ulong _entityId, string _path, string _typeName)
        {
            _obj.Create(_entityId, _path, _typeName);
        }

        /// <summary>
        /// 初始化 _obj
        /// </summary>
        /// <param name="_type">0：相对距离 1：相对角度  2：相对角度绝对距离(直线)</param>
        public void Init(int _type, Dictionary<string, int> _childNameAndCounts, float _params = -1,
            string _detetcTag = "")
        {
            // The value starts at None, but None never reaches _obj.Init because the default case
            // returns first; for example, _type 3 leaves the component untouched.
            AdsorbObj.AdsorbType adsorbType = AdsorbObj.AdsorbType.None;
            switch (_type)
            {
                case 0:
                    adsorbType = AdsorbObj.AdsorbType.Distance;
                    break;
                case 1:
                    adsorbType = AdsorbObj.AdsorbType.Angle;
                    break;
                case 2:
                    adsorbType = AdsorbObj.AdsorbType.AngleDistance;
                    break;
                default:
                    return;
            }

            _obj.Init(adsorbType, _childNameAndCounts, _params, _detetcTag);
        }

        public void ChangeChildSettings(int _type, Dictionary<string, int> _ignoreSetting)
        {
            // Uses the same 0/1/2 mapping as Init, so unknown codes are dropped silently here too.
            AdsorbObj.AdsorbType adsorbType = AdsorbObj.AdsorbType.None;
            switch (_type)
            {
                case 0:
                    adsorbType = AdsorbObj.AdsorbType.Distance;
                    break;
                case 1:
                    adsorbType = AdsorbObj.AdsorbType.Angle;
                    break;
                case 2:
                    adsorbType = AdsorbObj.AdsorbType.AngleDistance;
                    break;
                default:
                    return;
            }

            _obj.ChangeChildSettings(adsorbType, _ignoreSetting);
        }

        /// <summary>
        /// 设置吸附状态
        /// </summary>
        /// <param name="_can"></param>
        public void SetCanAdsorb(bool _can)
        {
            _obj.SetCanAdsorb(_can);
        }

        /// <summary>
        /// 将销毁的时候
        /// </summary>
        public void WillDestroy()
        {
            _obj.WillDestroy();
        }

        /// <summary>
        /// 加载直连吸附关系
        /// </summary>
        /// <param name="_objs">包含的对象列表</param>
        /// <param name="_paths">包含的对象相对路径列表</param>
        /// <param name="_type">0：相对距离 1：相对角度  2：相对角度绝对距离(直线)</param>
        public void Load(List<Transform> _objs, List<string> _paths, string _type)
        {
            // Lists of different lengths are rejected before anything is loaded; for example,
            // three transforms with two paths returns at once.
            if (_objs.Count != _paths.Count) return;

            Dictionary<Transform, string> tranPath = new Dictionary<Transform, string>();
            for (int i = 0, count = _objs.Count; i != count; ++i)
            {
                // Dictionary.Add throws ArgumentException if the same transform appears twice in
                // _objs, so each transform may be listed only once.
                tranPath.Add(_objs[i], _paths[i]);
            }

            _obj.Load(tranPath, _type);
        }

        /// <summary>
        /// 监听子物体距离改变事件
        /// </summary>
        public void AddActionListener(int _type, Action<List<object>> _action)
        {
            _obj.AddActionListener(_type, _action);
        }

        /// <summary>
        /// 判断两个物体是否存在吸附关系
        /// </summary>
        /// <param name="_tran1"></param>
        /// <param name="_path_1"></param>
        /// <param name="_tran2"></param>
        /// <param name="_path_2"></param>
        /// <returns></returns>
        public bool IsAdsorbRelation(Transform _tran1, string _path_1, Transform _tran2, string _path_2)
        {
            // Each path is optional, and an empty one means the transform itself is checked.
            if (!string.IsNullOrEmpty(_path_1)) _tran1 = FindUtility.FindChild(_tran1, _path_1);
            if (!string.IsNullOrEmpty(_path_2)) _tran2 = FindUtility.FindChild(_tran2, _path_2);

            AdsorbObj _object1 = _tran1.GetComponent<AdsorbObj>();
            AdsorbObj _object2 = _tran2.GetComponent<AdsorbObj>();

            // If either object lacks an AdsorbObj component the answer is false, and AdsorbObj is
            // not consulted.
            if (_object1 == null || _object2 == null) return false;
            return AdsorbObj.IsAdsorbRelation(_object1, _object2);
        }
    }
}
