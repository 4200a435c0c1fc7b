/*
 * Every call this class receives goes straight to an IShiBoQiCtrlAction, and the class adds no
 * logic of its own. The action is looked up through GetAction on first use and then cached in
 * _action, so later calls reuse the same instance. Each public method carries the same
 * AgentAttriInFunction settings, passes its arguments through in order and returns exactly what
 * the action returns.
 */
using UnityEngine;
using AgentAttributeInCSharp;
using ASETool;
using AgentSystem;
using IxroTix;

namespace AgentSystemExtension
{
    internal class AgentComponent_VLabShiBoQiCtrl : AgentComponentBase
    {
        /// <summary>
        /// Cache for the action. It stays null until the action property is first read.
        /// </summary>
        IShiBoQiCtrlAction _action = null;

        IShiBoQiCtrlAction action
        {
            get
            {
                // If GetAction yields null, nothing is cached and the lookup runs again on the
                // next access. The forwarding call that follows then throws
                // NullReferenceException.
                if (_action == null)
                {
                    _action = this.GetAction<IShiBoQiCtrlAction>();
                }
                return _action;
            }
        }

        /// <summary>
        /// Returns the action's bool result unchanged. This class keeps no bound entity itself, so
        /// whatever binding exists lives in the action.
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.CAN, FuncNetPro = FUNCNETPRO.CAN)]
        public bool Bind(ulong entityID)
        {
            return action.Bind(entityID);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.CAN, FuncNetPro = FUNCNETPRO.CAN)]
        public void InitPath(string screen, string focus)
        {
            action.InitPath(screen, focus);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.CAN, FuncNetPro = FUNCNETPRO.CAN)]
        public void SetBrigthness(float value)
        {
            action.SetBrigthness(value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.CAN, FuncNetPro = FUNCNETPRO.CAN)]
        public void PowerClickSwitch(bool value)
        {
            action.PowerClickSwitch(value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.CAN, FuncNetPro = FUNCNETPRO.CAN)]
        public void SetXShift(float value)
        {
            action.SetXShift(value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.CAN, FuncNetPro = FUNCNETPRO.CAN)]
        public void SetYShift(float value)
        {
            action.SetYShift(value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.CAN, FuncNetPro = FUNCNETPRO.CAN)]
        public void SetToXGain(float value)
        {
            action.SetToXGain(value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.CAN, FuncNetPro = FUNCNETPRO.CAN)]
        public void SetToYGain(float value)
        {
            action.SetToYGain(value);
        }

        /// <summary>
        /// Unlike the other setters, this method and SetSaoMiaoFanWeiRotate below return a float
        /// from the action, which is handed back to the caller as is.
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.CAN, FuncNetPro = FUNCNETPRO.CAN)]
        public float SetSaoMiaoWeiTiaoRotate(float value)
        {
            return action.SetSaoMiaoWeiTiaoRotate(value);
        }

        /// <summary>
        /// Takes an int rather than a float, as does SetSaoMiaoFanWeiRotate below.
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.CAN, FuncNetPro = FUNCNETPRO.CAN)]
        public void SetReduction(int value)
        {
            action.SetReduction(value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.CAN, FuncNetPro = FUNCNETPRO.CAN)]
        public float SetSaoMiaoFanWeiRotate(int value)
        {
            return action.SetSaoMiaoFanWeiRotate(value);
        }

        /// <summary>
        /// All four arguments reach the action in the same order. Nothing here checks the equip
        /// value or the port flags.
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.CAN, FuncNetPro = FUNCNETPRO.CAN)]
        public void SetLinkStatus(int equip, bool xport, bool yport, bool onoff)
        {
            action.SetLinkStatus(equip, xport, yport, onoff);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.CAN, FuncNetPro = FUNCNETPRO.CAN)]
        public void SetOscilloscopeComponent(string compId)
        {
            action.SetOscilloscopeComponent(compId);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.CAN, FuncNetPro = FUNCNETPRO.CAN)]
        public void SetFocus(float value)
        {
            action.SetFocus(value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.CAN, FuncNetPro = FUNCNETPRO.CAN)]
        public void SetFuZhuFocus(float value)
        {
            action.SetFuZhuFocus(value);
        }

    }
}
