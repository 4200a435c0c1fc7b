/*
 * Passes UI element calls straight through to one CSimpleEleUICtrl created around GO, keeping a
 * separate controller per instance of this class.
 */
namespace IxroTix
{
    using ASETool;
    using Autofac;
    using UnityEngine;
    using VLabGeneralAbility;

    [RegisterAttribute(Singleton = false)]
    internal class CSimpleEleUICtrlAction : CommonAbilityBase, ISimpleEleUICtrlAction
    {
        private CSimpleEleUICtrl _work = null;
        
        /// <summary>
        /// Built lazily on first use and then reused, so InitPath, SetUIActive and SetChange all
        /// act on the same controller.
        /// </summary>
        private CSimpleEleUICtrl work
        {
            get
            {
                if (_work == null)
                {
                    _work = new CSimpleEleUICtrl(GO);
                }
                return _work;
            }            
        }

        public void InitPath(string childPath)
        {
            work.InitPath(childPath);
        }

        public void SetUIActive(bool value)
        {
            work.SetUIActive(value);
        }

        public void SetChange(float angle, bool handrag)
        {
            work.SetChange(angle, handrag);
        }
    }
}
