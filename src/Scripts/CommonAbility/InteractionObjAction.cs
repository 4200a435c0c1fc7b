/*
 * Creates one CInteractionObj on GO from a path and an entity id. A second Create logs a message,
 * returns false and keeps the first object.
 */
using IxroTix;
using ASETool;
using UnityEngine;

namespace IxroTix
{
    [Autofac.RegisterAttribute(Singleton = false)]
    class InteractionObjAction : CommonAbilityBase, IInteractionObjAction
    {
        ulong entityID;

        CInteractionObj _work;

        public bool Create(ulong _entityId, string _path)
        {
            if (_work == null)
            {
                _work = new CInteractionObj(GO, _path, _entityId);
                return _work != null;
            }
            else
            {
                Debug.Log("has init the InteractionObj");
                return false;
            }
        }
    }
}
