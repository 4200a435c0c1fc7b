/*
 * Gives Lua scripts control over a PingMianJing object through an IPingMianJingAbilityAction that
 * is looked up with GetAction on first use and kept. InitCreate returns an int id, and the color
 * setter, the three coefficient setters and Refresh all take that id and forward their values
 * unchanged.
 */
using ASETool;
using AgentSystem;
using AgentAttributeInCSharp;
using IxroTix;
using UnityEngine;
namespace AgentSystemExtension
{
    class AgentComponent_VLabPingMianJingAbility : AgentComponentBase
    {
        /// <summary>
        /// Null until first read through action; afterwards the cached instance serves every call.
        /// </summary>
        private IPingMianJingAbilityAction _action = null;

        private IPingMianJingAbilityAction action
        {
            get
            {
                if (_action == null)
                    _action = this.GetAction<IPingMianJingAbilityAction>();

                return _action;
            }
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ALLOW)]
        public bool Bind(ulong entityID)
        {

           return action.Bind(entityID);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ALLOW)]
       
        public int InitCreate(string path)
        {
            // The returned id is the handle that every other per-object method in this class
            // expects.
            return action.InitCreate(path);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ALLOW)]

        public void SetColor(int id, Color color)
        {
            action.SetColor(id, color);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ALLOW)]

        public void SetReflectionCoefficient(int id, float value)
        {
            // No clamping or validation happens in this class, so whatever float Lua supplies
            // reaches the action as is; the alpha and saturation setters behave the same way.
            action.SetReflectionCoefficient(id, value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ALLOW)]

        public void SetAlphaCoefficient(int id, float value)
        {
            action.SetAlphaCoefficient(id, value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ALLOW)]

        public void SetSaturationCoefficient(int id, float value)
        {
            action.SetSaturationCoefficient(id, value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ALLOW)]

        public void Refresh(int id)
        {
            // Takes only the id, so it acts on whatever values the setters have already handed to
            // the action for that object.
            action.Refresh(id);
        }
    }
}
