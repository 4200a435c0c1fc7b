/*
 * Forwards each setting to a single CShiBoQiCtrl built around GO on first use, so every instance
 * keeps its own controller. Most methods return nothing; the two rotate setters hand back the
 * float the controller computes, and this class adds no checks or conversions of its own.
 */
namespace IxroTix
{
    using ASETool;
    using Autofac;
    using UnityEngine;

    [RegisterAttribute(Singleton = false)]
    internal class CShiBoQiCtrlAction : CommonAbilityBase, IShiBoQiCtrlAction
    {
        private CShiBoQiCtrl _work = null;

        /// <summary>
        /// Lazy creation means the first call of any method builds the controller, so InitPath with
        /// its screen and focus paths need not come first to avoid a null reference here.
        /// </summary>
        private CShiBoQiCtrl work
        {
            get
            {
                if (_work == null)
                {
                    _work = new CShiBoQiCtrl(GO);
                }
                return _work;
            }
        }

        public void InitPath(string screen, string focus)
        {
            work.InitPath(screen, focus);
        }

        public void SetBrigthness(float value)
        {
            work.SetBrigthness(value);
        }

        public void PowerClickSwitch(bool value)
        {
            work.PowerClickSwitch(value);
        }

        public void SetXShift(float value)
        {
            work.SetXShift(value);
        }

        public void SetYShift(float value)
        {
            work.SetYShift(value);
        }

        public void SetToXGain(float value)
        {
            work.SetToXGain(value);
        }

        public void SetToYGain(float value)
        {
            work.SetToYGain(value);
        }
        public float SetSaoMiaoWeiTiaoRotate(float value)
        {
            return work.SetSaoMiaoWeiTiaoRotate(value);
        }
        public void SetReduction(int value)
        {
            work.SetReduction(value);
        }
        /// <summary>
        /// Takes an int but returns a float; both are passed through to the controller without
        /// conversion here.
        /// </summary>
        public float SetSaoMiaoFanWeiRotate(int value)
        {
            return work.SetSaoMiaoFanWeiRotate(value);
        }   

        /// <summary>
        /// All four arguments go to the controller as given; this class keeps no link state of its
        /// own.
        /// </summary>
        public void SetLinkStatus(int equip, bool xport, bool yport, bool onoff)
        {
            work.SetLinkStatus(equip, xport, yport, onoff);
        }
        public void SetOscilloscopeComponent(string compId)
        {
            work.SetOscilloscopeComponent(compId);
        }
        public void SetFocus(float value)
        {
            work.SetFocus(value);
        }
        public void SetFuZhuFocus(float value)
        {
            work.SetFuZhuFocus(value);
        }
    }
}
