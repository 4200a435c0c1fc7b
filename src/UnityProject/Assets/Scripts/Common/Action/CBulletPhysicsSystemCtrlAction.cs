/*
 * Sets up and toggles a particle collision system for this entity through one
 * CBulletPhysicsSystemCtrl, created from GO the first time either method runs.
 */
using UnityEngine;
using SRVLLogicAction;
using Autofac;
using ASETool;
using IxroTix;

namespace IxroTix
{
    [Register(Singleton = false)]
    internal class CBulletPhysicsSystemCtrlAction : CommonAbilityBase, IBulletPhysicsSystemCtrlAction, ISRBindEntity
    {
        private CBulletPhysicsSystemCtrl _work = null;

        /// <summary>
        /// Shared by both methods, so a SetSystemStatus call made before InitPhysicsSystem still
        /// builds the controller.
        /// </summary>
        private CBulletPhysicsSystemCtrl work
        {
            get
            {
                if (_work == null)
                {
                    _work = new CBulletPhysicsSystemCtrl(GO);
                }

                return _work;
            }
        }

        /// <summary>
        /// 粒子碰撞系统
        /// </summary>
        /// <param name="path">粒子系统路径</param>
        /// <param name="type">设置碰撞类型: Bullet，World，Body</param>
        /// <param name="Friction">粒子系统碰撞时的粘连程度，1:完全粘连，0-1:较少粘连，0:不粘连</param>
        public bool InitPhysicsSystem(string path, int type, float Friction)
        {
            // The result is the controller's own success flag, returned unchanged.
            return work.InitPhysicsSystem(path,type, Friction);
        }

        /// <summary>
        /// 设置系统开关状态
        /// </summary>
        /// <param name="onoff"></param>
        public void SetSystemStatus(bool onoff)
        {
            work.SetSystemStatus(onoff);
        }
    }

}
