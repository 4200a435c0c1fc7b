/*
 * Connects a friction-heating behaviour to Lua. Each public method is Lua-callable and local-only,
 * and delegates to an IFrictionTouchAction resolved lazily from the agent. InitFriction passes an
 * entity, a path, a time and a count to the action and returns its int result, and SetFrictionMode
 * forwards a mode number. The three event setters turn Lua functions into C# callbacks for the
 * start, progress and end of friction.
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
    class AgentComponent_VLabFrictionTouch : AgentComponentBase
    {
        /// <summary>
        /// 行为
        /// </summary>
        IFrictionTouchAction action
        {
            // Resolves the action only while the cache is empty, so each call after a successful
            // lookup reuses the same instance.
            get
            {
                if (_action == null)
                {
                    _action = this.GetAction<IFrictionTouchAction>();
                }

                return _action;
            }
        }

        /// <summary>
        /// 行为缓存
        /// </summary>
        IFrictionTouchAction _action = null;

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
        public int InitFriction(ulong entityID, string path, float time, int count)
        {
            // Arguments are forwarded unchanged, with no range check on time or count in this
            // method.
            return action.InitFriction(entityID, path, time, count);
        }

        /// <summary>
        /// 设置摩擦模式
        /// </summary>
        /// <param name="id"></param>
        /// <param name="mode"></param>
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.SUPPORT_IN_LUA)]
        public void SetFrictionMode(int id,int mode)
        {
            action.SetFrictionMode(id, mode);
        }

        /// <summary>
        /// 摩擦生热事件
        /// </summary>
        /// <param name="_action"></param>
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.SUPPORT_IN_LUA)]
        public void SetOnFriction(int id, LuaFunction _action)
        {   
            //摩擦过程中的事件
            Action<ulong, string, string> resAction = null;
            // Here _action names the Lua function parameter, which hides the cached action field.
            // The lambda captures the parameter and calls it with the owner's insTable, followed
            // by the ID and the two path strings the action supplies.
            resAction = (ID, Path, MyPath) =>
            {
                // Tested when the event fires, so a null Lua function leaves a callback that does
                // nothing.
                if (_action == null)
                    return;

                //调用
                _action.Call(Owner.insTable, ID, Path, MyPath);
            };

            action.SetOnFriction(id, resAction);
        }

        /// <summary>
        /// 摩擦生热开始
        /// </summary>
        /// <param name="_action"></param>
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.SUPPORT_IN_LUA)]
        public void SetOnBenginFriction(int id, LuaFunction _action)
        {
            //摩擦开始的事件
            Action<ulong, string, string> resAction = null;
            // Same wrapper shape as SetOnFriction; the only difference is which action setter
            // receives it.
            resAction = (ID, Path, MyPath) =>
            {
                if (_action == null)
                    return;

                //调用
                _action.Call(Owner.insTable, ID, Path, MyPath);
            };
            action.SetOnBenginFriction(id, resAction);
        }

        /// <summary>
        /// 摩擦生热结束
        /// </summary>
        /// <param name="_action"></param>
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.SUPPORT_IN_LUA)]
        public void SetOnEndFriction(int id, LuaFunction _action)
        {
            //摩擦结束的事件
            Action<ulong, string, string> resAction = null;
            resAction = (ID, Path, MyPath) =>
            {
                if (_action == null)
                    return;

                //调用
                _action.Call(Owner.insTable, ID, Path, MyPath);
            };
            action.SetOnEndFriction(id, resAction);
        }
    }
}
