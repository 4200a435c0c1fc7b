/*
 * Exposes an ICursorObjAction to Lua through a lazily fetched, cached action. Besides Bind, it
 * offers two Init overloads that differ only in giving the begin, operate and end values as
 * strings or as ints.
 */
using AgentAttributeInCSharp;
using AgentSystem;
using ASETool;
using IxroTix;
using NLua;
using UnityEngine;
namespace AgentSystemExtension
{
    class AgentComponent_VLabCursorObj : AgentComponentBase
    {
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.ALL_FUNCS, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.INVALID)]
        public bool Bind(ulong entityID)
        {
            return action.Bind(entityID);
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.ALL_FUNCS, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.INVALID)]
        public bool Init(string path, string _begin, string _operate, string _end)
        {
            return action.Init(path, _begin, _operate, _end);
        }

        /// <summary>
        /// Int form of Init; it forwards to the action's int overload and returns that overload's
        /// bool.
        /// </summary>
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.ALL_FUNCS, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.INVALID)]
        public bool Init(string path, int _begin, int _operate, int _end)
        {
            return action.Init(path, _begin, _operate, _end);
        }

        private ICursorObjAction _action = null;

        private ICursorObjAction action
        {
            get
            {// 面向接口编程，避免太直接依赖于具体实现
                // Fetched on first use, and fetched again on each access while GetAction returns
                // null.
                if (_action == null)
                {
                    _action = this.GetAction<ICursorObjAction>();
                }
                return _action;
            }
        }

    }
}
