/*
 * Wraps one CRaycastInfo for the entity. Create must run before SetRaycastInfoCallback, which
 * dereferences it, and calling Create again replaces the previous instance.
 */
using ASETool;
using System;
using UnityEngine;
using Autofac;
namespace IxroTix
{
    [Autofac.Register(Singleton = false)]
    class RaycastInfoAction : CommonAbilityBase, IRaycastInfoAction, ISRBindEntity
    {
        private CRaycastInfo work = null;

        public void Create(int entityID, string path)
        {
            work = new CRaycastInfo(GO, path);
            work.Init(entityID, path);
        }

        public void SetRaycastInfoCallback(Action<int, string, Vector3> act)
        {
            work.SetRaycastInfoCallback(act);
        }
    }
}
