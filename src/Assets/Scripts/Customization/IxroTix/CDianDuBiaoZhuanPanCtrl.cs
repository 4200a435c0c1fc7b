/*
 * Adds a DianDuBiaoZhuanPanCtrl component to the given GameObject and forwards its power flag and
 * power value. The constructor only looks up a child Transform by path; the component receives
 * that Transform when Init is called, so Init must follow construction.
 */
using UnityEngine;
using VLabGeneralAbility;
namespace IxroTix
{
    public class CDianDuBiaoZhuanPanCtrl
    {
        DianDuBiaoZhuanPanCtrl obj;
        private Transform dianDuBiaoZhuanPan;

        public CDianDuBiaoZhuanPanCtrl(GameObject go, string panPath)
        {
            obj = go.AddComponent<DianDuBiaoZhuanPanCtrl>();
            this.dianDuBiaoZhuanPan = FindUtility.FindChild(go.transform, panPath);
        }

        public bool IsPowerOn
        {
            get
            {
                return obj.IsPowerOn;
            }
            set 
            {
                obj.IsPowerOn = value;
            }
        }

        public float Power
        {
            get
            {
                return obj.Power;
            }
            set
            {
                obj.Power = value;
            }
        }

        public void Init() 
        {
            obj.Init(dianDuBiaoZhuanPan);
        }

        public int GetID() 
        {
            // Returns the added component's instance ID, not the GameObject's.
            return obj.GetInstanceID();
        }
    }
}
