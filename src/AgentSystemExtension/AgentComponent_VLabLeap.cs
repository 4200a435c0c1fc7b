/*
 * Forwards Lua calls to an ILeapAction fetched from the agent on first use. CreateLeap returns an
 * int, and the other methods take a leapID, with arguments and results passed through unchanged.
 * The component adds no checks and no state beyond the cached action.
 */
using AgentSystem;
using ASETool;
using IxroTix;
using LitJson;
using NLua;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AgentSystemExtension
{
    internal class AgentComponent_VLabLeap : AgentComponentBase
    {
        /// <summary>
        /// Cached action. It is looked up on the first property read and again while it is still
        /// null.
        /// </summary>
        private ILeapAction _action = null;
        private ILeapAction action
        {
            get
            {
                if (_action == null)
                {
                    _action = this.GetAction<ILeapAction>();
                }
                return _action;
            }
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.GET, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.NULL)]
        public bool Bind(ulong entityID)
        {
            // The bool result is the action's, unchanged.
            return action.Bind(entityID);
        }
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.GET, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.NULL)]
        public bool ChangeModel(int leapID, string node, string xuanniu, string coiling, int type)
        {
            // Takes the same node, xuanniu, coiling and type arguments as CreateLeap, plus the
            // leapID to act on.
            return action.ChangeModel(leapID, node, xuanniu, coiling, type);
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.GET, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.NULL)]
        public int CreateLeap(string node, string xuanniu, string coiling, int type, Boolean playSound = true)
        {
            // playSound defaults to true, so a caller that omits it gets sound. The int result
            // comes from the action.
            return action.CreateLeap(node, xuanniu, coiling, type, playSound);
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.GET, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.NULL)]
        public List<int> GetConnectedDaoXianTou(int leapID)
        {
            // The int list from the action is handed straight back to the caller.
            return action.GetConnectedDaoXianTou(leapID);
        }
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.GET, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.NULL)]
        public bool GetConnectEnable(int leapID)
        {
            // This getter pairs with SetConnectEnable.
            return action.GetConnectEnable(leapID);
        }
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.GET, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.NULL)]
        public bool GetShowWireColling(int leapID)
        {
            // This getter pairs with SetShowWireColling.
            return action.GetShowWireColling(leapID);
        }
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.GET, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.NULL)]
        public void SetConnectEnable(int leapID, bool enable)
        {
            // The flag is forwarded for the given leapID.
            action.SetConnectEnable(leapID, enable);
        }
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.GET, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.NULL)]
        public bool SetLeapCanNotLink(int leapID)
        {
            // Unlike SetConnectEnable, this takes no flag and returns a bool from the action.
            return action.SetLeapCanNotLink(leapID);
        }
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.GET, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.NULL)]
        public void SetShowWireColling(int leapID, bool show)
        {
            // The show flag is forwarded unchanged.
            action.SetShowWireColling(leapID, show);
        }
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.GET, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.NULL)]
        public void SetLeapShowState(int leapID, int input)
        {
            // input is an int state code forwarded without checks.
            action.SetLeapShowState(leapID, input);
        }
    }
}
