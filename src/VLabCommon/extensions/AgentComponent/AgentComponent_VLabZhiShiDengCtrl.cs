/*
 * Forwards calls to an IZhiShiDengAction that is resolved on first use and cached. Create returns
 * an int, and SetColor takes an int dengID along with a Color.
 */
using AgentAttributeInCSharp;
using AgentSystem;
using IxroTix;
using ASETool;
using System;
using UnityEngine;

namespace AgentSystemExtension
{
    class AgentComponent_VLabZhiShiDengCtrl : AgentComponentBase
    {
        /// <summary>
        /// Null until the getter first resolves it.
        /// </summary>
        private IZhiShiDengAction _action = null;

        private IZhiShiDengAction action
        {
            get
            {
                // The lookup runs only while the cache is null, so a successful result is reused.
                if (_action == null)
                {
                    _action = this.GetAction<IZhiShiDengAction>();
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
        public int Create(string path)
        {
            // The int from the action is returned unchanged.
            return action.Create(path);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ONLYFORHOST, FuncNetPro = FUNCNETPRO.EXECONLOCAL)]
        public void SetColor(int dengID, Color color)
        {
            // Color is a UnityEngine struct, so the action receives its own copy of the value.
            action.SetColor(dengID, color);
        }
    }
}
