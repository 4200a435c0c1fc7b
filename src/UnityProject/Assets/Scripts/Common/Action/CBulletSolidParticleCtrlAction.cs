/*
 * Wraps one particle controller for the bound object GO and forwards each call to it. The work
 * property creates the controller lazily on the first call of any method, using GO as it is at
 * that moment. The same instance is reused afterwards, so no explicit initialisation call is
 * needed.
 */
using UnityEngine;
using SRVLLogicAction;
using Autofac;
using UnityEngine.UI;
using ASETool;
using System;
using IxroTix;

namespace IxroTix
{
    [Register(Singleton = false)]
    internal class CBulletSolidParticleCtrlAction:CommonAbilityBase,IBulletSolidParticleCtrlAction,ISRBindEntity
    {
        private CBulletSolidParticleCtrl _work = null;

        private CBulletSolidParticleCtrl work
        {
            get
            {
                // Creation happens only once, and later reads return the cached instance.
                if (_work == null)
                {
                    _work = new CBulletSolidParticleCtrl(GO);
                }

                return _work;
            }
        }
        /// <summary>
        /// 设置需要碰撞检测的path
        /// </summary>
        /// <param name="childPath"></param>
        public bool InitColliderPath(string childPath)
        {
            return work.InitColliderPath(childPath);
        }
        /// <summary>
        /// 设置系统开关状态
        /// </summary>
        /// <param name="isOn"></param>
        public void SetSystemStatus(bool isOn)
        {
            work.SetSystemStatus(isOn);
        }

        public void SetObjectID(float _id)
        {
            work.SetObjectID(_id);
        }
        public void SetIntoBulletAction(Action<float> _action)
        {
            work.SetIntoBulletAction(_action);
        }
        public void SetExitBulletAction(Action<float> _action)
        {
            work.SetExitBulletAction(_action);
        }

    }
}
