/*
 * Exposes a convex-lens setup on the bound object by forwarding initialisation, focal-length
 * changes and position changes to a single CConvexLens.
 */
using Autofac;
using UnityEngine;
using ASETool;

namespace IxroTix
{
    [RegisterAttribute(Singleton = false)]
    class CConvexLensAction : CommonAbilityBase,
                              IConvexLensAction,
                              ISRBindEntity
    {
        private CConvexLens _work = null;
        /// <summary>
        /// Created from the current GO on first access and then kept for the life of this action,
        /// even if GO changes later.
        /// </summary>
        private CConvexLens work
        {
            get
            {
                if (_work == null)
                {
                    _work = new CConvexLens(GO);
                }
                return _work;
            }
        }

        public void Init(int type, string path, string front, string back, string target, string screen) {
            work.Init(type,path,front,back,target,screen);
        }

        public void OnFocusLengthChanged(float s) {
            work.OnFocusLengthChanged(s);
        }

        public void OnPositionChanged() {
            work.OnPositionChanged();
        }
    }
}
