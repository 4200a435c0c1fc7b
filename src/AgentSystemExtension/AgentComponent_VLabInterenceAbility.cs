/*
 * Exposes an interaction-ability action to Lua scripts by forwarding calls to an
 * IInteractAbilityAction that is fetched from the agent on first use. Most public methods first
 * check their string arguments. When one is null or empty, the method logs a warning and returns
 * early. Lua tables are converted before forwarding: AddInteractAbility flattens its option table
 * into a dictionary, while SetInteractAttrbute and EmitEvent turn tables into nested LitJson data.
 * Lua callbacks are wrapped in C# delegates that pass the owner's insTable first, so the Lua
 * function receives its agent instance as its first argument.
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
    internal class AgentComponent_VLabInterenceAbility : AgentComponentBase
    {
        /// <summary>
        /// Cache for the action. It stays empty until the property below first reads it.
        /// </summary>
        private IInteractAbilityAction _action;
        private IInteractAbilityAction action
        {
            get
            {
                // The lookup runs only while the cache is null. A found action is reused from then
                // on, and a null result is looked up again on the next access.
                if (_action == null)
                {
                    _action = this.GetAction<IInteractAbilityAction>();
                }
                return _action;
            }
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.GET, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.NULL)]
        public bool Bind(ulong entityID)
        {
            return action.Bind(entityID);
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.GET, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.NULL)]
        public bool InitConfig(string path)
        {
            return action.InitConfig(path);
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.GET, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.NULL)]
        public bool AddInteractAbility(string interactName,LuaTable option= null)
        {
            // A null or empty name is refused before the action is touched, so the caller gets
            // false and a logged warning.
            if (string.IsNullOrEmpty(interactName))
            {
                Debug.LogWarning(string.Format("AddInteractAbility ERROR : 交互能力名称interactName为空"));
                return false;
            }
            var ret = action.AddInteractAbility(interactName);
            // Options are applied only after the ability was added. A failed add leaves attributes
            // untouched and returns false, and a nil option table skips this step.
            if (ret &&  option != null)
            {
                // Convert keeps only top-level string keys with their raw Lua values, unlike
                // ParseLuaData, so nested tables reach the action as LuaTable objects.
                action.SetInteractAttrbute(Convert(option));
            }
            return ret;
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.GET, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.NULL)]
        public bool AddInteractCollider(string path, string type)
        {
            return action.AddInteractCollider(path, type);
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.GET, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.NULL)]
        public bool SetInteractAttrbute(string name, object val)
        {
            // An empty attribute name is refused with false, as in AddInteractAbility.
            if (string.IsNullOrEmpty(name))
            {
                Debug.LogWarning(string.Format("SetInteractAttrbute ERROR : 属性参数Name为空"));
                return false;
            }
            // A table value is converted deeply to JsonData, so the action receives LitJson data
            // instead of a Lua reference. Scalars and other objects pass through as they are.
            if (val is LuaTable)
            {
                var json = ParseLuaData((LuaTable)val);
                return action.SetInteractAttrbute(name,json);
            }
            else
            {
                return action.SetInteractAttrbute(name, val);
            }
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.GET, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.NULL)]
        public void SetStateCallBack(LuaFunction onAdd, LuaFunction onRemove)
        {

            // Each wrapper captures its Lua function and checks it at call time. Either onAdd or
            // onRemove may be nil, and the matching events are then ignored.
            Action<string, object> addCallback = (name, data) =>
            {
                if (onAdd == null)
                    return;
                // Owner.insTable goes first, matching a Lua method called with self, followed by
                // the name and data the action reports.
                onAdd.Call(Owner.insTable, name, data);
            };
            Action<string, object> removeCallback = (name, data) =>
            {
                if (onRemove == null)
                    return;
                onRemove.Call(Owner.insTable, name, data);
            };
            action.SetStateCallBack(addCallback, removeCallback);
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.GET, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.NULL)]
        public void RegisterEvent(string eventName, LuaFunction callback)
        {
            if (string.IsNullOrEmpty(eventName))
            {
                Debug.LogWarning(string.Format("RegisterEvent ERROR : 事件名称eventName为空"));
                return;
            }
            // A nil callback is refused here, so nothing is registered under the event name.
            if (callback == null)
            {
                Debug.LogWarning(string.Format("RegisterEvent Warning : 回调函数fn为空"));
                return;
            }
            // The wrapper passes the owner's instance table, then the single event argument.
            Action<object> fun = (name) =>
            {
                if (callback == null)
                    return;
                callback.Call(Owner.insTable, name);
            };
            action.RegisterEvent(eventName, fun);
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.GET, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.NULL)]
        public void RemoveEvent(string eventName)
        {
            if (string.IsNullOrEmpty(eventName))
            {
                Debug.LogWarning(string.Format("RemoveEvent ERROR : 事件名称eventName为空"));
                return;
            }
            // Removal is by name only; no function is passed.
            action.RemoveEvent(eventName);
        }

        /// <summary>
        /// 发送交互属性的事件消息
        /// </summary>
        /// <param name="eventName"></param>
        /// <param name="param"></param>
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.GET, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.NULL)]
        public void EmitEvent(string eventName, object param = null)
        {
            if (string.IsNullOrEmpty(eventName))
            {
                Debug.LogWarning(string.Format("EmitEvent ERROR : 事件名称eventName为空"));
                return;
            }
            // As in SetInteractAttrbute, a table payload is sent as JsonData, and any other value,
            // including null, is sent as given.
            if (param is LuaTable)
            {
                var json = ParseLuaData((LuaTable)param);
                action.EmitEvent(eventName, json);
            }
            else
            {
                action.EmitEvent(eventName, param);
            }
        }

        /// <summary>
        /// Builds a shallow dictionary from a Lua table by copying only string keys, whose values
        /// stay as Lua objects. For example, {10, speed = 2} gives one entry, "speed" -&gt; 2, and
        /// the array element is dropped. Lua table keys are unique, so Add cannot meet a duplicate
        /// here.
        /// </summary>
        private Dictionary<string, object> Convert(LuaTable table)
        {
            Dictionary<string, object> ret = new Dictionary<string, object>();

            foreach (object k in table.Keys)
            {
                if(k is string)
                {
                    ret.Add(k.ToString(), table[k]);
                }
            }
            return ret;
        }


        /// <summary>
        /// Recursively turns a Lua value into LitJson data. A table becomes a JSON object keyed by
        /// each Lua key's ToString text, and any other value is wrapped as a scalar. For example,
        /// {1, 2, name = "a"} gives keys "1", "2" and "name", so array-like tables arrive as
        /// objects, not JSON arrays.
        /// </summary>
        private JsonData ParseLuaData(object luaData)
        {

            if (luaData is LuaTable)
            {
                JsonData o = new JsonData();
                var lTable = (LuaTable)luaData;
                foreach (var k in lTable.Keys)
                {
                    object luaValue = lTable[k];
                    // Nested tables recurse here and become nested JSON objects.
                    JsonData jData = ParseLuaData(luaValue);
                    o[k.ToString()] = jData;
                }
                return o;
            }
            else
            {
                // A non-table value is wrapped through the JsonData constructor.
                return new JsonData(luaData);
            }
        }



    }
}
