/*
 * Binds and initializes an ISpoonCtrlAction through two forwarding methods. The action is fetched
 * with GetAction on first use and cached in _action for later calls.
 */
using UnityEngine;
using AgentAttributeInCSharp;
using ASETool;
using AgentSystem;
using IxroTix;

namespace AgentSystemExtension
{
    internal class AgentComponent_VLabSpoonCtrl : AgentComponentBase
    {
        ISpoonCtrlAction _action = null;

        ISpoonCtrlAction action
        {
            get
            {
                if (_action == null)
                {
                    _action = this.GetAction<ISpoonCtrlAction>();
                }
                return _action;
            }
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.CAN, FuncNetPro = FUNCNETPRO.CAN)]
        public bool Bind(ulong entityID)
        {
            return action.Bind(entityID);
        }

        /// <summary>
        /// The path string goes to the action unchanged; no null or empty check is made here.
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.CAN, FuncNetPro = FUNCNETPRO.CAN)]
        public void InitPath(string _path)
        {
            action.InitPath(_path);
        }
    }

}
