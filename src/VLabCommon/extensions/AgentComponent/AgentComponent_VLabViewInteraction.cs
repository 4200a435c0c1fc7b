/*
 * Provides view-based queries by delegating to an IViewInteractionAction that is resolved on first
 * use and cached. Bind and Init report success as bools. The box, ray and sphere queries each
 * return a List<UInt64> produced by the action, and each takes an optional _detectTag string that
 * defaults to empty. Parameters are passed in the same order they are received.
 */
using AgentAttributeInCSharp;
using AgentSystem;
using IxroTix;
using ASETool;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AgentSystemExtension
{
    class AgentComponent_VLabViewInteraction : AgentComponentBase
    {
        /// <summary>
        /// Cached action reference; it stays null until the getter first succeeds.
        /// </summary>
        private IViewInteractionAction _action = null;

        private IViewInteractionAction action
        {
            get
            {
                // The lookup is retried on each access until it returns non-null, and is skipped
                // after that.
                if (_action == null)
                {
                    _action = this.GetAction<IViewInteractionAction>();
                }
                return _action;
            }
        }

        /// <summary>
        /// 绑定角色，绑定时需使用角色的entityID，如果方法返回值为false则说明绑定失败
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ONLYFORHOST, FuncNetPro = FUNCNETPRO.EXECONLOCAL)]
        public bool Bind(UInt64 entityID)
        {
            return action.Bind(entityID);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ONLYFORHOST, FuncNetPro = FUNCNETPRO.EXECONLOCAL)]
        public bool Init()
        {
            return action.Init();
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ONLYFORHOST, FuncNetPro = FUNCNETPRO.EXECONLOCAL)]
        public List<UInt64> ViewBoxInteraction(UInt64 _entityID, Vector3 _centerOffset, Vector3 _halfExtents, Quaternion _orientation, float _maxDistance, string _detectTag = "")
        {
            // The list reference from the action is returned as is; this wrapper does not filter
            // or copy it.
            return action.ViewBoxInteraction(_entityID, _centerOffset, _halfExtents, _orientation, _maxDistance, _detectTag);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ONLYFORHOST, FuncNetPro = FUNCNETPRO.EXECONLOCAL)]
        public List<UInt64> ViewRayInteraction(float _maxDist, string _detectTag = "")
        {
            // Unlike the box and sphere queries, the ray query takes no entity ID or offset, only
            // a distance and the tag.
            return action.ViewRayInteraction( _maxDist, _detectTag);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ONLYFORHOST, FuncNetPro = FUNCNETPRO.EXECONLOCAL)]
        public List<UInt64> ViewSphereInteraction(UInt64 _entityID, Vector3 _centerOffset, float _radius, float maxDistance, string _detectTag = "")
        {
            // The sphere parameters go through in the order received, with maxDistance passed
            // after _radius.
            return action.ViewSphereInteraction(_entityID, _centerOffset, _radius, maxDistance, _detectTag);
        }
    }
}
