/*
 * Forwards Lua-callable Bind and Create calls to a cached IInteractionObjAction, with no argument
 * checks or exception handling.
 */
using AgentAttributeInCSharp;
using IxroTix;
using UnityEngine;
using ASETool;

namespace AgentSystemExtension
{
    class AgentComponent_VLabInteractionObj : AgentSystem.AgentComponentBase
    {
        private IInteractionObjAction _action = null;
        private IInteractionObjAction action
        {
            get
            {
                if (_action == null)
                {
                    _action = this.GetAction<IInteractionObjAction>();
                }
                return _action;
            }
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.LUA,FuncNetPro =FUNCNETPRO.NONE)]
        public bool Bind(ulong entityID)
        {
            return action.Bind(entityID);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.LUA,FuncNetPro =FUNCNETPRO.NONE)]
        public bool Create(ulong _entityId, string _path)
        {
            // The result comes straight from the action; nothing here checks that the entity was
            // bound first.
            return action.Create(_entityId, _path);
        }
    }

}
