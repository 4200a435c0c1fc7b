/*
 * Lua-facing agent component that passes each call straight through to an IDaPointAbilityAction,
 * obtained from the component's own GetAction on first use and cached afterwards.
 */
using System;
using AgentSystem;
using AgentAttributeInCSharp;
using UnityEngine;
using NLua;
using ASETool;
using IxroTix;

namespace AgentSystemExtension
{
    public class AgentComponent_VLabDaPointAbility : AgentComponentBase
    {
        IDaPointAbilityAction _action = null;
        IDaPointAbilityAction action
        {
            get
            {
                // The lookup is lazy and its result is kept; if GetAction yields null, the lookup
                // is simply retried on the next access.
                if (_action == null )
                    _action =  this.GetAction<IDaPointAbilityAction>();
                return _action;
            }
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.Write)]
        public bool Bind(ulong entityID)
        {
            return action.Bind(entityID);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.Write)]
        public void Init(string path, float rat, float pointBeginValue, float pointEndValue, Int32 action)
        {
            // The int parameter named action hides the property, so this.action is required to
            // reach the cached action object. The same holds in the two callback setters below.
            this.action.Init(path, rat, pointBeginValue, pointEndValue, action);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.Write)]
        public void PlayDaPoint(Vector3 pos, Vector3 direction)
        {
            action.PlayDaPoint(pos, direction);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.Write)]
        public void SetBegintCallBack(Action action)
        {
            // This takes a plain System.Action rather than a LuaFunction, so nothing here prepends
            // the owner's instance table the way the Lua-callback wrappers elsewhere do.
            this.action.SetBegintCallBack(action);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.Write)]
        public void SetEndCallBack(Action action)
        {
            this.action.SetEndCallBack(action);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.Write)]
        public void StopDaPoint()
        {
            action.StopDaPoint();
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.Write)]
        public void SetCheckDistance(float distance)
        {
            action.SetCheckDistance(distance);
        }
    }
}
