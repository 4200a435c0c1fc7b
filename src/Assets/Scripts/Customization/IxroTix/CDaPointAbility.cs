/*
 * Adds a new DaPointAbility component and forwards every call to it. The component goes on the
 * given GameObject, or on a descendant found by a relative path. The wrapper's identity is that
 * component's Unity instance ID.
 */
using System;
using UnityEngine;
using VLabGeneralAbility;

namespace IxroTix
{
    class CDaPointAbility
    {
        /// <summary>
        /// Stays null when the path lookup fails. Init returns quietly in that case, while the
        /// other methods call through this field directly.
        /// </summary>
        DaPointAbility _obj;
        public CDaPointAbility(GameObject obj, string Path)
        {

            // A null or empty path puts the component on obj itself. Otherwise Transform.Find
            // resolves the path under obj: "Arm/Tip" looks for child Arm, then its child Tip.
            if (string.IsNullOrEmpty(Path))
            {
                _obj = obj.AddComponent<DaPointAbility>();
            }
            else
            {
                var tran = obj.transform.Find(Path);
                if(tran == null)
                {
                    Debug.LogError("子物体没有找到");
                    return;
                }
                _obj = tran.gameObject.AddComponent<DaPointAbility>();
            }
        }

        /// <summary>
        /// This is the instance ID of the added component, not of the GameObject that holds it.
        /// </summary>
        public int GetID()
        {
            return _obj.GetInstanceID();
        }

        public void Init(float rat, float pointBeginValue, float pointEndValue, int action)
        {
            if (_obj == null)
                return;
            _obj.Init(rat, pointBeginValue, pointEndValue, action);
        }

        public void PlayDaPoint(Vector3 pos, Vector3 direction)
        {
            _obj.PlayDaPoint(pos, direction);
        }

        public void RecyclePoint()
        {
            _obj.RecyclePoint();
        }

        public void SetBegintCallBack(Action action)
        {
            _obj.SetBegintCallBack(action);
        }

        public void SetEndCallBack(Action action)
        {
            _obj.SetEndCallBack(action);
        }

        public void StopDaPoint()
        {
            _obj.StopDaPoint();
        }

        public void SetCheckDistance(float distance)
        {
            _obj.SetCheckDistance(distance);
        }
    }
}
