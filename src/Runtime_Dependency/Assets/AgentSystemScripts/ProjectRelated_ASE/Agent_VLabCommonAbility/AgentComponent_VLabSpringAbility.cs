/*
 * Forwards spring calls to an ISpringAbilityAction, which is fetched through GetAction on first
 * use and kept in _action. Create returns an int from the action. The pressure and release methods
 * take an int springid, so the same integer type links creation to the later calls.
 */
using AgentAttributeInCSharp;
using ASETool;
using AgentSystem;
using IxroTix;
using UnityEngine;

namespace AgentSystemExtension
{
    public class AgentComponent_VLabSpringAbility : AgentComponentBase
    {
        ISpringAbilityAction _action = null;

        ISpringAbilityAction action
        {
            get
            {
                if (_action == null)
                {
                    _action = this.GetAction<ISpringAbilityAction>();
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
        /// maxPressure and both Vector3 positions pass through unchanged, and the int result is
        /// returned exactly as the action gives it.
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.CAN, FuncNetPro = FUNCNETPRO.CAN)]
        public int Create(string path,float maxPressure,Vector3 pullPos, Vector3 hitPos)
        {
            return action.Create(path, maxPressure, pullPos, hitPos);
        }
        /// <summary>
        /// Nothing here compares pressure with the maxPressure given to Create or checks that
        /// springid came from Create.
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.CAN, FuncNetPro = FUNCNETPRO.CAN)]
        public void SetPressureSpring(int springid, float pressure)
        {
            action.SetPressureSpring(springid, pressure);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.CAN, FuncNetPro = FUNCNETPRO.CAN)]
        public void SetReleaseSpring(int springid)
        {
            action.SetReleaseSpring(springid);
        }
    } 
}
