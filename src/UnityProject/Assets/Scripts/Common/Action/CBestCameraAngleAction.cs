/*
 * Enters and leaves a best camera angle view for this entity by forwarding to one lazily created
 * CBestCameraAngle, returning its success flag.
 */
using UnityEngine;
using SRVLLogicAction;
using Autofac;
using UnityEngine.UI;
using ASETool;
using IxroTix;

namespace IxroTix
{
    [Register(Singleton = false)]
    internal class CBestCameraAngleAction : CommonAbilityBase, IBestCameraAngleAction, ISRBindEntity
    {
        private CBestCameraAngle _work = null;

        /// <summary>
        /// Created from GO on first access and reused afterwards, so Enter and Exit act on the same
        /// object.
        /// </summary>
        private CBestCameraAngle work
        {
            get
            {
                if (_work == null)
                {
                    _work = new CBestCameraAngle(GO);
                }

                return _work;
            }
        }

        public bool EnterBestAngle(float distance)
        {
            return work.EnterBestAngle(distance);
        }

        public bool ExitBestAngle()
        {
            return work.ExitBestAngle();
        }
    }

}
