/*
 * Lets Lua scripts schedule, bind and remove frame-based timers for an agent. AddTimer checks its
 * arguments, wraps the Lua function in an Action<int> and hands it to an ITimeCtrlAction that the
 * component fetches lazily and caches. When a timer fires, the Lua function receives the owner's
 * insTable and the timer ID.
 */
using System;
using UnityEngine;
using AgentAttributeInCSharp;
using ASETool;
using AgentSystem;
using NLua;
using IxroTix;

namespace AgentSystemExtension
{
    internal class AgentComponent_VLabTimeCtrl : AgentComponentBase
    {
        ITimeCtrlAction _action = null;

        ITimeCtrlAction action
        {
            get
            {
                // The action is looked up only on first use; if the lookup yields null, the next
                // access tries again.
                if (_action == null)
                {
                    _action = this.GetAction<ITimeCtrlAction>();
                }
                return _action;
            }
        }

        /// <summary>
        /// 为实体添加定时器任务
        /// </summary>
        /// <param name="start">定时器触发任务的开始时间 单位：帧</param>
        /// <param name="interval">定时器任务重复间隔时间 单位：帧</param>
        /// <param name="callback">定时器任务回调方法，参数为实体表和任务ID</param>
        /// <returns>生成的任务ID，通过该ID可以删除定时任务</returns>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.CAN, FuncNetPro = FUNCNETPRO.CAN)]
        public int AddTimer(int start, int interval, LuaFunction callback)
        {
            if (start < 0)
            {
                Debug.LogError(string.Format("AddTimer ERROR : 定时器任务开始时间设置错误，不能为负数"));
                // -1 marks rejected input, and nothing is registered with the action.
                return -1;
            }
            else if (interval < 0)
            {
                Debug.LogError(string.Format("AddTimer ERROR : 定时器任务重复间隔时间设置错误，不能为负数"));
                return -1;
            }
            else if (callback == null)
            {
                Debug.LogError(string.Format("AddTimer ERROR : 定时器任务callback为空，请设置回调函数"));
                return -1;
            }

            Action<int> timerCallback = delegate (int _ID)
            {
                if (callback == null)
                {
                    return;
                }
                // Passing the ID lets the callback hand it to RemoveTimer to cancel its own timer.
                callback.Call(Owner.insTable, _ID);
            };

            return this.action.AddTimer(start, interval, timerCallback);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.CAN, FuncNetPro = FUNCNETPRO.CAN)]
        public bool Bind(ulong entityID)
        {
            return action.Bind(entityID);
        }
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.CAN, FuncNetPro = FUNCNETPRO.CAN)]
        public void RemoveTimer(int timeID)
        {
            // The ID is the one returned by AddTimer.
            action.RemoveTimer(timeID);
        }
    }
}
