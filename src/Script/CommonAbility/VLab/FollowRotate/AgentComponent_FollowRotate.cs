/*
 * Exposes a rotation behaviour to Lua: each method is marked Lua-callable and local-only, and
 * forwards to an IFollowRotateAction fetched from the agent on first use. Only SetGears reshapes
 * its input before forwarding.
 */
using AgentAttributeInCSharp;
using AgentSystem;
using ASETool;
using IxroTix;
using NLua;
using System.Linq;
using UnityEngine;

namespace AgentSystemExtension
{
    class AgentComponent_VLabFollowRotate : AgentComponentBase
    {
        IFollowRotateAction _action;
        //行为对象
        IFollowRotateAction action
        {
            get
            {
                if (_action == null)
                    _action = this.GetAction<IFollowRotateAction>();

                return _action;
            }
        }
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.SUPPORT_IN_LUA)]
        public bool Init(string path, int axisType)
        {
            return action.Init(path, axisType);
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.SUPPORT_IN_LUA)]
        public bool SetRangle(float minAngle, float maxAngle)
        {
            return action.SetRangle(minAngle, maxAngle);
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.SUPPORT_IN_LUA)]
        public bool SetGears(LuaTable gears)
        {
            // Each table value goes through Convert.ToSingle, so a Lua number 15 becomes 15f. A
            // value that cannot be converted throws before the action is called.
            return action.SetGears(gears.Values.Cast<object>().Select(v => System.Convert.ToSingle(v)).ToArray());
        }
    }
}
