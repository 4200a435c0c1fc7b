/*
 * Exposes a gear-select UI control to Lua host scripts by forwarding each call to an action object
 * that is fetched on first use. Lua values are turned into C# types before they are passed on.
 * InitPath merges two Lua tables into a string-keyed dictionary. The callback setters wrap Lua
 * functions in C# delegates that call back into Lua with Owner.insTable as the first argument.
 * Bind takes an entity ID and reports success as a bool. The shown code enforces no order between
 * Bind, InitPath and the callback setters.
 */
using AgentAttributeInCSharp;
using AgentSystem;
using ASETool;
using NLua;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AgentSystemExtension
{
    class AgentComponent_VLabUIGearSelectCtrl : AgentComponentBase
    {
        /// <summary>
        /// Cache for the action; it stays null until the action property first fetches it.
        /// </summary>
        private IxroTix.IUIGearSelectCtrlAction _action = null;

        private IxroTix.IUIGearSelectCtrlAction action
        {
            get
            {
                // The action is fetched through GetAction on first use and reused afterwards; if
                // GetAction returns null, nothing is cached and the next access tries again.
                if (_action == null)
                {
                    _action = this.GetAction<IxroTix.IUIGearSelectCtrlAction>();
                }
                return _action;
            }
        }

        /// <summary>
        /// 绑定角色，绑定时需使用角色的entityID，如果方法返回值为false则说明绑定失败
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ONLYFORHOST, FuncNetPro = FUNCNETPRO.EXECONLOCAL)]
        public bool Bind(UInt64 entityID)
        {
            return action.Bind(entityID);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ONLYFORHOST, FuncNetPro = FUNCNETPRO.EXECONLOCAL)]
        public int InitPath(string _UIPath, string _ScrollerPath, string _RotatePath, int rotateType, float minAngle, float maxAngle, LuaTable key, LuaTable value)
        {
            // Convert merges the key and value tables before the call; when their lengths differ,
            // Convert logs an error and null is passed on as the dictionary.
            return action.InitPath(_UIPath, _ScrollerPath, _RotatePath, rotateType, minAngle, maxAngle, Convert(key, value));
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ONLYFORHOST, FuncNetPro = FUNCNETPRO.EXECONLOCAL)]
        public void SetTextContent(int scriptID, string _text)
        {
            action.SetTextContent(scriptID, _text);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ONLYFORHOST, FuncNetPro = FUNCNETPRO.EXECONLOCAL)]
        public void SetUIGearSelectCallback(int scriptID, LuaFunction _action)
        {
            // A null Lua function only logs an error and returns, so the action is not called and
            // no callback is registered for this scriptID.
            if (_action == null)
            {
                Debug.LogError(string.Format("SetUIGearSelectCallback ERROR : LuaFunction回调函数为空"));
                return;
            }
            // Lets the action raise a Vector3 selection in Lua: the Lua function receives
            // Owner.insTable first, then the vector.
            Action<Vector3> _act = (select) =>
            {
                if (_action == null)
                    return;
                _action.Call(
                Owner.insTable,
                select);
            };
            action.SetUIGearSelectCallback(scriptID, _act);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ONLYFORHOST, FuncNetPro = FUNCNETPRO.EXECONLOCAL)]
        public void SetEntireRotateCallback(int scriptID, LuaFunction _action)
        {
            if (_action == null)
            {
                Debug.LogError(string.Format("SetEntireRotateCallback ERROR : LuaFunction回调函数为空"));
                return;
            }
            // Adapts the six-argument rotate event to Lua, passing Owner.insTable followed by the
            // path, event type, two vectors, the float and the bool, in the order the action
            // supplies them.
            VLabGeneralAbility.ActionSix<string, string, Vector3, Vector3, float, bool> _act = (objPath, eventType, value, offset, process, isFocuse) =>
            {
                if (_action == null)
                    return;
                _action.Call(
                Owner.insTable,
                objPath,
                eventType,
                value,
                offset,
                process,
                isFocuse);
            };
            action.SetEntireRotateCallback(scriptID, _act);
        }

        /// <summary>
        /// Pairs keys and values by position: both tables' Values are read in enumeration order,
        /// each key is turned into a string with ToString, and the i-th key maps to the i-th value.
        /// For example, keys {"a","b"} with values {1,2} give a→1 and b→2.
        /// </summary>
        private Dictionary<string, object> Convert(LuaTable table, LuaTable value)
        {
            Dictionary<string, object> _InitData = new Dictionary<string, object>();
            List<string> _keyList = new List<string>();
            List<object> _valueList = new List<object>();
            foreach (var key in table.Values)
            {
                _keyList.Add(key.ToString());
            }
            foreach(var values in value.Values)
            {
                _valueList.Add(values);
            }

            // Mismatched counts, such as three keys and two values, yield null rather than a
            // partial dictionary.
            if (_keyList.Count != _valueList.Count)
            {
                Debug.LogError(string.Format("InitPath ERROR 输入LuaTable长度不匹配"));
                return null;
            }
            for (int i = 0; i < _keyList.Count; i++)
            {
                // Dictionary.Add throws ArgumentException if two keys produce the same string.
                _InitData.Add(_keyList[i], _valueList[i]);
            }
            return _InitData;
        }
    }
}
