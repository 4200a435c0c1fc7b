/*
 * Wraps a single CDianDuBiaoZhuanPanCtrl built on GO and exposes its power flag and power value as
 * properties. Create must run before Init or either property, because they all dereference work,
 * which stays null until then.
 */
using IxroTix;
using ASETool;
using UnityEngine;

namespace IxroTix
{
    //电度表转盘
    [Autofac.RegisterAttribute(Singleton = false)]
    class DianDuBiaoZhuanPanCtrlAction : CommonAbilityBase, IDianDuBiaoZhuanPanCtrlAction
{
        private CDianDuBiaoZhuanPanCtrl work = null;

        public bool IsPowerOn
        {
            get
            {
                return work.IsPowerOn;
            }

            set
            {
                work.IsPowerOn = value;
            }
        }

        public float Power
        {
            get
            {
                return work.Power;
            }

            set
            {
                work.Power = value;
            }
        }

        /// <summary>
        /// Builds the controller only on the first call and returns true; a later call returns
        /// false and keeps the existing one.
        /// </summary>
        public bool Create(string panPath)
        {
            if (work == null)
            {
                work = new CDianDuBiaoZhuanPanCtrl(GO, panPath);
                return work != null;
            }
            return false;
        }

        public void Init()
        {
            work.Init();
        }
    }
}
