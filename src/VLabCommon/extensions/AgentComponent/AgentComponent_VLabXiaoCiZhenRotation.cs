/*
 * Forwards calls to an IXiaoCiZhenRotationAction that is fetched on first use and cached. Bind and
 * Create return the action's bool results, and SetRotateAngle passes a single float through.
 */
using AgentAttributeInCSharp;
using AgentSystem;
using IxroTix;
using ASETool;
using System;
using UnityEngine;

namespace AgentSystemExtension
{
    class AgentComponent_VLabXiaoCiZhenRotation : AgentComponentBase
    {
        /// <summary>
        /// Cached action; null until first resolved.
        /// </summary>
        private IXiaoCiZhenRotationAction _action = null;

        private IXiaoCiZhenRotationAction action
        {
            get
            {
                // The lookup repeats only while the cache is null.
                if (_action == null)
                {
                    _action = this.GetAction<IXiaoCiZhenRotationAction>();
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
        public bool Create(string path)
        {
            // The action's bool is returned directly, so failure is signalled only by false.
            return action.Create(path);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ONLYFORHOST, FuncNetPro = FUNCNETPRO.EXECONLOCAL)]
        public void SetRotateAngle(float rotateAngle)
        {
            // The angle goes through unchanged; no range check is made here.
            action.SetRotateAngle(rotateAngle);
        }
    }
}
