/*
 * Lets Lua host scripts set up and adjust a slider value display through an action object that is
 * fetched on first use. InitSliderValue registers the element path and numeric settings together
 * with a Lua callback, which receives a float each time the action reports one. The remaining
 * methods forward the scrollbar scale, position and visibility settings and return the action's
 * bool result.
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
    class AgentComponent_VLabUISliderValueDisplay : AgentComponentBase
    {
        private IUISliderValueDisplayAction _action = null;
        private IUISliderValueDisplayAction action
        {
            get
            {
                // The action is cached after the first successful GetAction; a null result is
                // fetched again on the next access.
                if (_action == null)
                {
                    _action = this.GetAction<IUISliderValueDisplayAction>();
                }
                return _action;
            }
        }


        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ONLYFORHOST, FuncNetPro = FUNCNETPRO.EXECONLOCAL)]
        public void InitSliderValue(string elementPath, float startAngle, float endValue, float slidertypeValue, float textshowTypeValue, LuaFunction _luaAct)
        {
            // Without a Lua function nothing is initialised: the error is logged and the action is
            // never called, so the element path and numeric settings are dropped as well.
            if (_luaAct == null)
            {
                Debug.LogError(string.Format("SetInspectionAction ERROR : LuaFunction回调函数为空"));
                return;
            }
            // Lua receives Owner.insTable and then the float.
            Action<float> act = (float process) =>
            {
                if (_luaAct == null)
                    return;
                _luaAct.Call(
                Owner.insTable,
                process);
            };
            action.InitSliderValue(elementPath, startAngle, endValue, slidertypeValue, textshowTypeValue, act);
        }

        /// <summary>
        /// Each one-line setter below returns the action's bool unchanged.
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ONLYFORHOST, FuncNetPro = FUNCNETPRO.EXECONLOCAL)]
        public bool SetScrollBarScale(float ScrollbarScale) { return action.SetScrollBarScale(ScrollbarScale); }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ONLYFORHOST, FuncNetPro = FUNCNETPRO.EXECONLOCAL)]
        public bool SetScrollBarPosition(Vector3 ScrollbarPosition) { return action.SetScrollBarPosition(ScrollbarPosition); }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ONLYFORHOST, FuncNetPro = FUNCNETPRO.EXECONLOCAL)]
        public bool SetScrollbarAcitve(bool state) { return action.SetScrollbarAcitve(state); }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ONLYFORHOST, FuncNetPro = FUNCNETPRO.EXECONLOCAL)]
        public bool SetScrollbarTextActive(bool isActive) { return action.SetScrollbarTextActive(isActive); }
    }
}
