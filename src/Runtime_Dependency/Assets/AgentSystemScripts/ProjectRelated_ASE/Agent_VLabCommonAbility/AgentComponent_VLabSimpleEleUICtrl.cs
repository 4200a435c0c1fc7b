/*
 * Passes four calls straight to an ISimpleEleUICtrlAction, which is looked up once through
 * GetAction and then cached in _action. None of the methods checks its arguments or keeps state.
 * Bind's bool result comes back from the action as is.
 */
using UnityEngine;
using AgentAttributeInCSharp;
using ASETool;
using AgentSystem;
using IxroTix;

namespace AgentSystemExtension
{
    internal class AgentComponent_VLabSimpleEleUICtrl : AgentComponentBase
    {
        ISimpleEleUICtrlAction _action = null;

        ISimpleEleUICtrlAction action
        {
            get
            {
                // A null lookup is not cached, so it is retried on the next access and the
                // forwarding call throws.
                if (_action == null)
                {
                    _action = this.GetAction<ISimpleEleUICtrlAction>();
                }
                return _action;
            }
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.CAN, FuncNetPro = FUNCNETPRO.CAN)]
        public bool Bind(ulong entityID)
        {
            return action.Bind(entityID);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.CAN, FuncNetPro = FUNCNETPRO.CAN)]
        public void InitPath(string childPath)
        {
            action.InitPath(childPath);
        }

        /// <summary>
        /// Both the angle and the handrag flag go to the action unchanged; no range or unit
        /// conversion is applied here.
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.CAN, FuncNetPro = FUNCNETPRO.CAN)]
        public void SetChange(float angle, bool handrag)
        {
            action.SetChange(angle, handrag);
        }
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.CAN, FuncNetPro = FUNCNETPRO.CAN)]
        public void SetUIActive(bool value)
        {
            action.SetUIActive(value);
        }
    }
}
