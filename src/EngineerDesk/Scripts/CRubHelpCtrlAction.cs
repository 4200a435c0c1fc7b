/*
 * Forwards start and end paths and a container type value to one CRubHelpCtrl that each instance
 * creates around GO.
 */
namespace IxroTix
{
    using ASETool;
    using Autofac;
    using UnityEngine;

    [RegisterAttribute(Singleton = false)]
    internal class CRubHelpCtrlAction : CommonAbilityBase, IRubHelpCtrlAction
    {
        private CRubHelpCtrl _work = null;

        /// <summary>
        /// Created lazily, so InitPath and SetContainerType may be called in either order and still
        /// reach one shared controller.
        /// </summary>
        private CRubHelpCtrl work
        {
            get
            {
                if (_work == null)
                {
                    _work = new CRubHelpCtrl(GO);
                }
                return _work;
            }
        }

        public void InitPath(string startPath, string endPath)
        {
            work.InitPath(startPath, endPath);
        }


        public void SetContainerType(int value)
        {
            work.SetContainerType(value);
        }
    }
}
