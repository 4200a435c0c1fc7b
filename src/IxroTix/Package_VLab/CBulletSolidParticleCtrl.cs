/*
 * Adds a BulletSolidParticle component to the root object and forwards its setup to it: a collider
 * child path, an on/off status, a float object ID, and the actions to run on entering and exiting.
 * GetID returns that component's instance ID.
 */
using System;
using UnityEngine;
using VLabGeneralAbility;

namespace IxroTix
{
    /// <summary> 懸浮固體粒子設置 </summary>
    public class CBulletSolidParticleCtrl
    {
        private BulletSolidParticle _obj;
        public CBulletSolidParticleCtrl(GameObject rootObject)
        {
            this._obj = rootObject.AddComponent<BulletSolidParticle>();
        }

        public int GetID()
        {
            return _obj.GetInstanceID();
        }

        public bool InitColliderPath(string childPath)
        {
            // The success flag comes straight from the component's InitColliderPath.
            return this._obj.InitColliderPath(childPath);
        }

        public void SetSystemStatus(bool input)
        {
            this._obj.SetSystemStatus(input);
        }
        /// <summary>
        /// The ID is a float, the same type the enter and exit actions take.
        /// </summary>
        public void SetObjectID(float _id)
        {
            this._obj.SetObjectID(_id);
        }

        /// <summary>
        /// The action is handed to the component and not stored here. When, and whether, it runs is
        /// decided by BulletSolidParticle.
        /// </summary>
        public void SetIntoBulletAction(System.Action<float> _action)
        {
            this._obj.SetIntoBulletAction(_action);
        }
        public void SetExitBulletAction(System.Action<float> _action)
        {
            this._obj.SetExitBulletAction(_action);
        }
    }
}
