/*
 * Bridges a friction-detection behaviour to Lua scripts. Every public method is tagged as
 * Lua-callable and local-only, and forwards to an IFrictionInfoAction obtained lazily from the
 * agent. Bind and CreateFrictionInfo pass their values straight through and return the action's
 * result. The three SetOn...ByFriction methods wrap a Lua function in a C# callback, so the action
 * can raise begin, ongoing and end events without handling Lua itself.
 */
using AgentAttributeInCSharp;
using AgentSystem;
using ASETool;
using IxroTix;
using NLua;
using System;
using UnityEngine;

namespace AgentSystemExtension
{
    class AgentComponent_VLabFrictionInfo : AgentComponentBase
    {
        /// <summary>
        /// 行为
        /// </summary>
        IFrictionInfoAction action
        {
            // Looks the action up only while the cache is null, so a null result from GetAction is
            // retried on the next access rather than remembered.
            get
            {
                if (_action == null)
                {
                    _action = this.GetAction<IFrictionInfoAction>();
                }

                return _action;
            }
        }

        /// <summary>
        /// 行为缓存
        /// </summary>
        IFrictionInfoAction _action = null;

        /// <summary>
        /// 绑定实体ID
        /// </summary>
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.SUPPORT_IN_LUA)]
        public bool Bind(ulong entityID)
        {
            return action.Bind(entityID);
        }

        /// <summary>
        /// 初始化摩擦信息
        /// </summary>
        /// <param name="path"></param>
        /// <returns>摩擦组件的id值 失败是返回-1</returns>
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.SUPPORT_IN_LUA)]
        public int CreateFrictionInfo(ulong entityID, string path)
        {
            return action.CreateFrictionInfo(entityID, path);

        }

        /// <summary>
        /// 设置碰撞体触发器
        /// </summary>
        /// <param name="id">摩擦组件id</param>
        /// <param name="isOn">开或者关</param>
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.SUPPORT_IN_LUA)]
        public void SetColliderTrigger(int id, bool isOn)
        {
            // Only forwards: the id and the on/off flag reach the action unchanged, and nothing is
            // returned to Lua.
            action.SetColliderTrigger(id, isOn);
        }

        /// <summary>
        /// 设置开始发生摩擦事件
        /// </summary>
        /// <param name="id"></param>
        /// <param name="_action"></param>
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.SUPPORT_IN_LUA)]
        public void SetOnBenginByFriction(int id, LuaFunction _action)
        {
            //开始事件回调
            Action<ulong, string, string> resAction_Bengin = null;
            // Inside this method the parameter _action is the Lua function and hides the cached
            // field of the same name. The lambda captures that parameter, not the action cache.
            resAction_Bengin = (ID, Path, MyPath) =>
            {
                // Checked when the event fires, so a null Lua function registers a callback that
                // does nothing.
                if (_action == null)
                    return;

                //调用
                _action.Call(Owner.insTable, ID, Path, MyPath);
            };

            action.SetOnBenginByFriction(id, resAction_Bengin);
        }

        /// <summary>
        /// 设置正在发生摩擦事件
        /// </summary>
        /// <param name="id"></param>
        /// <param name="_action"></param>
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.SUPPORT_IN_LUA)]
        public void SetOnByFriction(int id, LuaFunction _action)
        {
            //摩擦中事件回调
            Action<ulong, string, string> resAction = null;
            // Same wrapping as the begin handler: the Lua function gets the owner's insTable
            // first, then the entity ID and the two path strings handed over by the action.
            resAction = (ID, Path, MyPath) =>
            {
                if (_action == null)
                    return;

                //调用
                _action.Call(Owner.insTable, ID, Path, MyPath);
            };

            action.SetOnByFriction(id, resAction);
        }

        /// <summary>
        /// 设置结束摩擦事件
        /// </summary>
        /// <param name="id"></param>
        /// <param name="_action"></param>
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.SUPPORT_IN_LUA)]
        public void SetOnEndByFriction(int id, LuaFunction _action)
        {
            //结束事件回调
            Action<ulong, string, string> resAction_End = null;
            resAction_End = (ID, Path, MyPath) =>
            {
                // A null Lua function again yields a no-op callback rather than an error.
                if (_action == null)
                    return;

                //调用
                _action.Call(Owner.insTable, ID, Path, MyPath);
            };
            action.SetOnEndByFriction(id, resAction_End);
        }
    }
}
