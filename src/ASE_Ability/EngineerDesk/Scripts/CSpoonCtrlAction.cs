/*
 * Wraps a CSpoonCtrl built around GO and forwards InitPath to it; the controller is created the
 * first time the work property is read and reused afterwards.
 */
namespace IxroTix
{
    using ASETool;
    using Autofac;
    using UnityEngine;

    [RegisterAttribute(Singleton = false)]
    internal class CSpoonCtrlAction : CommonAbilityBase, ISpoonCtrlAction
    {
        private CSpoonCtrl _work = null;

        private CSpoonCtrl work
        {
            get
            {
                if (_work == null)
                {
                    _work = new CSpoonCtrl(GO);
                }
                return _work;
            }
        }

        public void InitPath(string _path)
        {
            work.InitPath(_path);
        }
    }
}
