/*
 * Wraps a DaoXianTou component that is added to a child located through FindUtility. Its
 * properties and calls pass straight through, and its object-based callbacks become pairs of
 * instance IDs. DirectAbsorb turns an integer ID back into a DaoXianConnectPoint through
 * LabObjectManager.jieXianZhuManager. LightAllJieXianZhu sweeps every point that manager holds, so
 * both depend on the manager already being filled.
 */
using System;
using UnityEngine;
using VLabGeneralAbility;

namespace IxroTix
{
    class CDaoXianTou
    {
        DaoXianTou _obj;
        public CDaoXianTou(GameObject rootObject,string path)
        {
            // The path must name an existing descendant, because go is used directly to add the
            // component.
            GameObject go = FindUtility.FindChildGameObject(rootObject.transform, path);
            _obj = go.AddComponent<DaoXianTou>();
        }

        public float DetectAbsorbRange { 
            get
            {
                return _obj.DetectAbsorbRange;
            }
            set
            {
                _obj.DetectAbsorbRange = value;
            }
        }

        public float DetectRange
        {
            get
            {
                return _obj.DetectRange;
            }
            set
            {
                _obj.DetectRange = value;
            }
        }
        public bool EffectActive {
            get
            {
                return _obj.EffectActive;
            }
            set
            {
                _obj.EffectActive = value;
            }
        }

        /// <summary>
        /// This is the DaoXianTou component's instance ID. The first ID passed to each absorb
        /// callback is obtained the same way, from a DaoXianTou's GetInstanceID, so the two can be
        /// compared.
        /// </summary>
        public int GetID()
        {
            return _obj.GetInstanceID();
        }

        /// <summary>
        /// Each registration wraps the callback in a new lambda. The caller receives two ints, the
        /// DaoXianTou ID and the connect point ID, instead of component references.
        /// </summary>
        public void SetAbsorbCallback(Action<int, int> callback)
        {
            _obj.SetAbsorbCallback((DaoXianTou daoXianTou, DaoXianConnectPoint connectPoint) =>
            {
                callback.Invoke(daoXianTou.GetInstanceID(), connectPoint.GetInstanceID());
            });
        }

        public void SetUnAbsorbCallback(Action<int, int> callback)
        {
            _obj.SetUnAbsorbCallback((DaoXianTou daoXianTou, DaoXianConnectPoint connectPoint) =>
            {
                callback.Invoke(daoXianTou.GetInstanceID(), connectPoint.GetInstanceID());
            });
        }

        public void SetAbsorbFailCallback(Action<int, int> callback)
        {
            _obj.SetAbsorbFailCallback((DaoXianTou daoXianTou, DaoXianConnectPoint connectPoint) =>
            {
                callback.Invoke(daoXianTou.GetInstanceID(), connectPoint.GetInstanceID());
            });
        }


        /// <summary>
        /// The id is looked up in the manager and cast with as. An unknown ID or an entry of
        /// another type both return false without touching the component. Otherwise the result is
        /// the component's own DirectAbsorb result for the point's GameObject.
        /// </summary>
        public bool DirectAbsorb(int id)
        {
            DaoXianConnectPoint connectPoint = LabObjectManager.jieXianZhuManager.Get(id) as DaoXianConnectPoint;
            if (null == connectPoint)
            {
                return false;
            }
            return _obj.DirectAbsorb(connectPoint.gameObject);
        }

        public void TryUnAbsorb()
        {
            _obj.TryUnAbsorb();
        }

        public void StartDetect()
        {
            _obj.StartDetect();
        }

        public void StopDetect()
        {
            _obj.StopDetect();
        }


        /// <summary>
        /// Applies to every entry in the manager, not just points near this wire end. Null entries
        /// and points whose mJieXianZhu is null are skipped. The direct cast throws
        /// InvalidCastException if an entry is not a DaoXianConnectPoint.
        /// </summary>
        public void LightAllJieXianZhu(bool light)
        {
            var allPoints = LabObjectManager.jieXianZhuManager.GetAll();
            for (int i = 0; i < allPoints.Length; i++)
            {
                DaoXianConnectPoint item = (DaoXianConnectPoint)allPoints[i];
                if (item != null)
                {
                    if (item.mJieXianZhu != null)
                    {
                        item.mJieXianZhu.CircuitLeapSetCanLink(light);
                    }
                }
            }
        }

        public void RefreshPosition() 
        {
            _obj.RefreshPosition();
        }

        public void SetColliderSize(Vector3 center,Vector3 size) 
        {
            _obj.SetColliderSize(center, size);
        }
    }
}
