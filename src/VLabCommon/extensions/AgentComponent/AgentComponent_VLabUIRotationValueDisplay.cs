/*
 * Exposes a rotation value display by delegating to an IUIRotationValueDisplayAction that is
 * fetched on first use and cached. Init is where the wrapper adds its own logic: it wraps a Lua
 * function in an Action<float, string>, so the action can report a progress value and an event
 * type back to Lua. RemoveRotationDisplay turns any exception from the action into a logged error
 * and a -1 result; otherwise it returns the action's ID. The remaining setters pass their
 * arguments on, and most of them return the action's bool.
 */
using AgentAttributeInCSharp;
using AgentSystem;
using IxroTix;
using ASETool;
using NLua;
using System;
using UnityEngine;

namespace AgentSystemExtension
{
    class AgentComponent_VLabUIRotationValueDisplay : AgentComponentBase
    {
        /// <summary>
        /// Cached action; null until the getter first resolves it.
        /// </summary>
        private IUIRotationValueDisplayAction _action = null;
        private IUIRotationValueDisplayAction action
        {
            get
            {
                // The lookup is repeated only while the cache is null, so one non-null result is
                // kept for the component's lifetime.
                if (_action == null)
                {
                    _action = this.GetAction<IUIRotationValueDisplayAction>();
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
        public void Init(string elementPath, int rotatetypeValue, bool isLimitAngle, float startangle, float maxangle, bool isAngleOrPercent, LuaFunction _luaAct)
        {
            // A null callback is logged and Init returns before calling the action, so in that
            // case no display is initialised.
            if (_luaAct == null)
            {
                Debug.LogError(string.Format("SetInspectionAction ERROR : LuaFunction回调函数为空"));
                return;
            }
            // Adapter that the action invokes with a progress value and an event type string. It
            // calls the Lua function with Owner.insTable first, so the Lua side receives
            // (insTable, process, eventType).
            Action<float, string> act = (float process, string eventType) =>
            {
                if (_luaAct == null)
                    return;
                _luaAct.Call(
                Owner.insTable,
                process,
                eventType);
            };
            // Every other parameter goes to the action unchanged, together with the adapter built
            // above.
            action.Init(elementPath, rotatetypeValue, isLimitAngle, startangle, maxangle, isAngleOrPercent, act);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ONLYFORHOST, FuncNetPro = FUNCNETPRO.EXECONLOCAL)]
        public bool SetCircleRotation(Vector3 eulerAngles) { return action.SetCircleRotation(eulerAngles); }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ONLYFORHOST, FuncNetPro = FUNCNETPRO.EXECONLOCAL)]
        public bool SetCirclePos(Vector3 pos) { return action.SetCirclePos(pos); }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ONLYFORHOST, FuncNetPro = FUNCNETPRO.EXECONLOCAL)]
        public bool SetCircleRadius(float Radius) { return action.SetCircleRadius(Radius); }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ONLYFORHOST, FuncNetPro = FUNCNETPRO.EXECONLOCAL)]
        public void SetCircleActiveState(bool state) { action.SetCircleActiveState(state); }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ONLYFORHOST, FuncNetPro = FUNCNETPRO.EXECONLOCAL)]
        public bool SetCircleIsShowCirText(bool isshowCirText) { return action.SetCircleIsShowCirText(isshowCirText); }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ONLYFORHOST, FuncNetPro = FUNCNETPRO.EXECONLOCAL)]
        public bool SetScrollBarScale(float ScrollbarScale) { return action.SetScrollBarScale(ScrollbarScale); }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ONLYFORHOST, FuncNetPro = FUNCNETPRO.EXECONLOCAL)]
        public bool SetScrollBarPosition(Vector3 ScrollbarPosition) { return action.SetScrollBarPosition(ScrollbarPosition); }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ONLYFORHOST, FuncNetPro = FUNCNETPRO.EXECONLOCAL)]
        public void SetScrollbarActiveState(bool state) { action.SetScrollbarActiveState(state); }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ONLYFORHOST, FuncNetPro = FUNCNETPRO.EXECONLOCAL)]
        public bool SetDirection(bool direction) { return action.SetDirection(direction); }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ONLYFORHOST, FuncNetPro = FUNCNETPRO.EXECONLOCAL)]
        public void SetRotationAngle(int curangle) { action.SetRotationAngle(curangle); }
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ONLYFORHOST, FuncNetPro = FUNCNETPRO.EXECONLOCAL)]
        public int RemoveRotationDisplay()
        {
            // Any exception thrown during removal is caught here and does not reach the caller.
            try
            {
                action.RemoveRotationDisplay();
            }
            catch (Exception e)
            {
                // Only the exception message is logged, not the stack trace.
                Debug.LogError("Error: " + e.Message);
                // -1 tells the caller that removal threw.
                return -1;
            }
            // On success the ID is read after removal through the action's GetID. That call is
            // outside the try block, so an exception thrown there does propagate.
            return action.GetID();
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ONLYFORHOST, FuncNetPro = FUNCNETPRO.EXECONLOCAL)]
        public bool SetInteractiveEnable(bool active)
        {
            return action.SetInteractiveEnable(active);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ONLYFORHOST, FuncNetPro = FUNCNETPRO.EXECONLOCAL)]
        public bool SetElementGUID(string guid)
        {
            return action.SetElementGUID(guid);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ONLYFORHOST, FuncNetPro = FUNCNETPRO.EXECONLOCAL)]
        public int GetID()
        {
            // Unlike RemoveRotationDisplay, this method has no exception handling.
            return action.GetID();
        }
    }
}
