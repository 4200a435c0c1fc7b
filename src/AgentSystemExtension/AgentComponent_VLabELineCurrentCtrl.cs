/*
 * Exposes an electric-line current controller to Lua. Each public method forwards its arguments
 * unchanged to an IELineCurrentCtrlAction, which is fetched from the agent on first use and then
 * cached, and returns the action's result where there is one.
 */
using AgentAttributeInCSharp;
using AgentSystem;
using ASETool;
using IxroTix;
using NLua;
using UnityEngine;

namespace AgentSystemExtension
{
    class AgentComponent_VLabELineCurrentCtrl : AgentComponentBase
    {
        /// <summary>
        /// 行为
        /// </summary>
        private IELineCurrentCtrlAction action
        {
            get
            {
                // The lookup is lazy. If GetAction yields null, nothing is cached and the next
                // access looks it up again, so any call made meanwhile throws a
                // NullReferenceException.
                if (_action == null)
                {
                    _action = this.GetAction<IELineCurrentCtrlAction>();
                }

                return _action;
            }
        }

        /// <summary>
        /// 行为缓存
        /// </summary>
        IELineCurrentCtrlAction _action = null;

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.SUPPORT_IN_LUA)]
        public bool Bind(ulong entityID)
        {
            // Nothing is checked here; the result is whatever the action reports, unlike the force
            // drawer's Bind, which validates first.
            return action.Bind(entityID);
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.SUPPORT_IN_LUA)]
        public void InitPath(string path)
        {
            action.InitPath(path);
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.SUPPORT_IN_LUA)]
        public void UpdateCurrentStatus()
        {
            action.UpdateCurrentStatus();
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.SUPPORT_IN_LUA)]
        public void SetCurrentDir(float value)
        {
            action.SetCurrentDir(value);
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.SUPPORT_IN_LUA)]
        public void SetMatTilling(float _input)
        {
            action.SetMatTilling(_input);
        }
    }
}
