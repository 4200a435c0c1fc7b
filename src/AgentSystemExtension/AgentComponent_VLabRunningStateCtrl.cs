/*
 * Connects Lua scripts to a running-state controller through an IRunningStateCtrlAction that is
 * resolved lazily and cached. RunState and SpeedRate are replicated int properties that read and
 * write the action directly, so this component keeps no copy of them. Lua functions registered for
 * state or speed changes are wrapped in UnityAction closures and handed to the action under the
 * function's hash code, which is also the key that removal uses. An update function is registered
 * under the owner's ID and receives the frame delta, with the owner's instance table passed first.
 */
using System;
using System.Collections.Generic;
using ASETool;
using AgentSystem;
using AgentAttributeInCSharp;
using IxroTix;
using UnityEngine.Events;
using NLua;
using VLabGeneralAbility;

namespace AgentSystemExtension
{
    class AgentComponent_VLabRunningStateCtrl : AgentComponentBase
    {
        IRunningStateCtrlAction _action;
        List<LuaFunction> runStateCallbacks = new List<LuaFunction>(), speedRateCallbacks = new List<LuaFunction>();
        IRunningStateCtrlAction action
        {
            get
            {
                if (_action==null)
                {
                    _action = this.GetAction<IRunningStateCtrlAction>();
                }

                return _action;
            }
        }


        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ALLOW)]
        public bool Bind(UInt64 entityID)
        {
            return action.Bind(entityID);
        }

        [AgentAttriInProperty(isreplicate = true)]
        public int RunState
        {
            get
            {
                return action.RunState;
            }
            set
            {
                action.RunState = value;
            }
        }       

        [AgentAttriInProperty(isreplicate = true)]
        public int SpeedRate
        {
            get
            {
                return action.SpeedRate;
            }
            set
            {
                action.SpeedRate = value;
            }
 
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ALLOW)]
        public void AddListenerOnChangeRunState(LuaFunction callback)
        {
            UnityAction<int> listenner = (int runState) =>
            {
                callback.Call(Owner.insTable, runState);
            };

            runStateCallbacks.Add(callback);
            // The action is keyed by callback.GetHashCode(), so registering the same function
            // twice adds two list entries but uses the same key both times.
            action.AddListenerOnChangeRunState(callback.GetHashCode(), listenner);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ALLOW)]
        public void RemoveListenerOnChangeRunState(LuaFunction callback)
        {
            // Find looks for a stored entry equal to the argument and uses it if one matches,
            // otherwise the argument itself. The hash code of that object must equal the one used
            // at registration for the action to find the listener.
            callback = runStateCallbacks.Find(f => f.Equals(callback)) ?? callback;
            runStateCallbacks.Remove(callback);
            action.RemoveListenerOnChangeRunState(callback.GetHashCode());
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ALLOW)]
        public void AddListenerOnChangeSpeedRate(LuaFunction callback)
        {
            UnityAction<int> SpeedRateListenner = (int speedRate) =>
            {
                callback.Call(Owner.insTable, speedRate);
            };

            speedRateCallbacks.Add(callback);
            action.AddListenerOnChangeSpeedRate(callback.GetHashCode(), SpeedRateListenner);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ALLOW)]
        public void RemoveListenerOnChangeSpeedRate(LuaFunction callback)
        {
            callback = speedRateCallbacks.Find(f => f.Equals(callback)) ?? callback;
            speedRateCallbacks.Remove(callback);
            action.RemoveListenerOnChangeSpeedRate(callback.GetHashCode());
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ALLOW)]
        public void RegisterUpdateFunc(LuaFunction callback)
        {
            TimeRunningDelegate updateFunc = (float deltaTime) =>
            {
                callback.Call(Owner.insTable, deltaTime);
            };

            // Keyed by Owner.ownerID rather than by the callback, so the key identifies the owner
            // and not the function; RemoveUpdateFunc removes by that same key.
            action.RegisterUpdateFunc(Owner.ownerID, updateFunc);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ALLOW)]
        public void RemoveUpdateFunc(LuaFunction callback)
        {
            action.RemoveUpdateFunc(Owner.ownerID);
        }

        
 

    }
}
