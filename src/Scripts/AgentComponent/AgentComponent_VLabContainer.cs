/*
 * Lets Lua scripts drive a container agent by forwarding each call to an IContainerAction fetched
 * lazily from the agent and cached. Bind attaches the action to an entity and then initialises it.
 * RegisterEvent wraps a Lua function in an Action<object> before handing it on. EmitEvent turns
 * Lua tables into LitJson JsonData before forwarding, and passes any other payload through as is.
 */
using AgentAttributeInCSharp;
using AgentSystem;
using ASETool;
using IxroTix;
using LitJson;
using UnityEngine;
using System;
using NLua;

namespace AgentSystemExtension
{
    public class AgentComponent_VLabContainer : AgentComponentBase
    {
        /// <summary>
        /// Backing field for the action property. Stays null until the first access finds an
        /// action.
        /// </summary>
        private IContainerAction _action;

        /// <summary>
        /// Calls GetAction only while the cache is null. If GetAction returns null, each later
        /// access tries again, and the forwarding call then dereferences null.
        /// </summary>
        private IContainerAction action
        {
            get
            {
                if (_action == null)
                {
                    _action = this.GetAction<IContainerAction>();
                }
                return _action;
            }
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.NONE, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void Bind(ulong entityId)
        {
            action.Bind(entityId);
            // Reads the backing field directly. This works only because the action getter on the
            // previous line has already filled _action.
            _action.Init();
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.NONE, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void SetChildChemistryContainer(string childName)
        {
            action.SetChildChemistryContainer(childName);
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.NONE, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void AddPourWater(string path)
        {
            action.AddPourWater(path);
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.NONE, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void AddPourWater(string path, int type)
        {
            action.AddPourWater(path, type);
        }


        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.NONE, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public bool SetMouth(string path)
        {
            return action.SetMouth(path);
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.NONE, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public bool SetBottom(string path)
        {
            return action.SetBottom(path);
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.NONE, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void SetOpenStatus(bool isOpen)
        {
            action.SetOpenStatus(isOpen);
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.NONE, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void TrySetScoopMotionType(int value)
        {
            action.TrySetScoopMotionType(value);
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.NONE, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void TrySetContainerRotation(Vector3 value)
        {
            action.TrySetContainerRotation(value);
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.NONE, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void RegisterEvent(string eventName, LuaFunction callback)
        {
            // An empty name or a missing callback only logs a warning and returns. Nothing is
            // registered in either case.
            if (string.IsNullOrEmpty(eventName))
            {
                Debug.LogWarning(string.Format("RegisterEvent ERROR : 事件名称eventName为空"));
                return;
            }

            if (callback == null)
            {
                Debug.LogWarning(string.Format("RegisterEvent Warning : 回调函数fn为空"));
                return;
            }

            // The wrapper passes Owner.insTable as the first argument, so the Lua function is
            // called method-style with the owner's instance table as self. The emitted value comes
            // second.
            Action<object> actionFunc = (name) =>
            {
                if (callback == null) return;
                callback.Call(Owner.insTable, name);
            };
            action.RegisterEvent(eventName, actionFunc);
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.NONE, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void RemoveEvent(string eventName)
        {
            action.RemoveEvent(eventName);
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.NONE, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void EmitEvent(string eventName, object param = null)
        {
            // Only a LuaTable payload is converted. Any other value, null included, is forwarded
            // unchanged.
            if (param is LuaTable)
            {
                JsonData data = ParseLuaData(param as LuaTable);
                action.EmitEvent(eventName, data);
            }
            else
            {
                action.EmitEvent(eventName, param);
            }
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.NONE, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public bool InitBulletPhysicsSystem(string path,int type,float Friction,string _guid="000")
        {
            return action.InitBulletPhysicsSystem(path, type, Friction, _guid);
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.NONE, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public bool SetBulletSystemStatus(bool isOn)
        {
            return action.SetBulletSystemStatus(isOn);
        }



        /// <summary>
        /// Converts recursively. Each key becomes its ToString() text, so array-style keys 1 and 2
        /// become object members "1" and "2". Nested tables recurse, and any other value goes to
        /// JsonData's object constructor. For example, {a=1, b={c=true}} becomes
        /// {"a":1,"b":{"c":true}}.
        /// </summary>
        private JsonData ParseLuaData(object luaData)
        {
            if (luaData is LuaTable)
            {
                JsonData jasonData = new JsonData();
                LuaTable luaTable = (LuaTable)luaData;
                // Keys are visited in whatever order the Lua table enumerates them. The JsonData
                // member order follows that order.
                foreach (object key in luaTable.Keys)
                {
                    object value = luaTable[key];
                    jasonData[key.ToString()] = ParseLuaData(value);
                }
                return jasonData;
            }
            else
            {
                return new JsonData(luaData);
            }
        }
    }
}
