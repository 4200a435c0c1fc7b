/*
 * Exposes Animator-style parameter control to Lua through an IxroTix.IAnimatorCtrlAction that is
 * fetched lazily and cached. The methods come in two sets with the same names. One set takes no id
 * and forwards the name and value directly. The other takes an int id first and forwards to the
 * action's id-taking overloads. SubInit returns an int while Init returns nothing, and both
 * AddEvent overloads wrap a Lua callback in an Action that passes Owner.insTable back to Lua when
 * fired.
 */
using AgentAttributeInCSharp;
using AgentSystem;
using ASETool;
using NLua;
using UnityEngine;

namespace AgentSystemExtension
{
    internal class AgentComponent_VLabAnimatorCtrl : AgentComponentBase
    {
        /// <summary>
        /// Cached action; it stays null until the property is first read.
        /// </summary>
        IxroTix.IAnimatorCtrlAction _action = null;
        IxroTix.IAnimatorCtrlAction action
        {
            get
            {
                // Fetched on first access and kept; while GetAction returns null, every access
                // calls it again.
                if (_action == null)
                {
                    _action = ASETool.AgentComponnetBaseExtension.GetAction<IxroTix.IAnimatorCtrlAction>(this);
                }
                return _action;
            }
        }

        /// <summary>
        /// 绑定实体
        /// </summary>
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public bool Bind(ulong entityID)
        {
            return action.Bind(entityID);
        }

        /// <summary>
        /// 添加事件关键帧
        /// </summary>
        /// <param name="clipName">动画名</param>
        /// <param name="callback">方法名</param>
        /// <param name="time">时间</param>
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void AddEvent(string clipName, LuaFunction callback, float time)
        {
            // Wraps the Lua function so the action can store a plain Action. The local shadows the
            // property, so the call below needs this.action.
            System.Action action = () =>
            {
                // With a null callback the wrapper does nothing. Owner.insTable is read when the
                // event fires, not when the event is added.
                callback?.Call(Owner.insTable);
            };
            this.action.AddEvent(clipName, action, time);
        }

        /// <summary>
        /// 获取布尔类型参数
        /// </summary>
        /// <param name="name">参数名称</param>
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public bool GetBool(string name)
        {
            // Getters return the action's value directly; this component caches no parameter
            // values, so each call asks the action again.
            return action.GetBool(name);
        }

        /// <summary>
        /// 获取浮点类型参数
        /// </summary>
        /// <param name="name">参数名称</param>
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public float GetFloat(string name)
        {
            return action.GetFloat(name);
        }


        /// <summary>
        /// 获取整型类型参数
        /// </summary>
        /// <param name="name">参数名称</param>
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public int GetInt(string name)
        {
            return action.GetInt(name);
        }

        /// <summary>
        /// 初始化动画控制(不推荐)
        /// </summary>
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void Init(string childPath)
        {
            // Takes a child path and returns nothing, unlike SubInit, which returns an int from
            // the action.
            action.Init(childPath);
        }

        /// <summary>
        /// 设置布尔类型参数
        /// </summary>
        /// <param name="name">参数名称</param>
        /// <param name="b">布尔值</param>
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void SetBool(string name, bool b)
        {
            action.SetBool(name, b);
        }

        /// <summary>
        /// 设置浮点类型参数
        /// </summary>
        /// <param name="name">参数名称</param>
        /// <param name="f">浮点值</param>
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void SetFloat(string name, float f)
        {
            action.SetFloat(name, f);
        }

        /// <summary>
        /// 设置整型类型参数
        /// </summary>
        /// <param name="name">参数名称</param>
        /// <param name="i">整形</param>
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void SetInt(string name, int i)
        {
            action.SetInt(name, i);
        }

        /// <summary>
        /// 设置触发类型参数
        /// </summary>
        /// <param name="name">参数名称</param>
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void SetTrigger(string name)
        {
            // Forwards only the name, with no value.
            action.SetTrigger(name);
        }


        /// <summary>
        /// 激活动画
        /// </summary>
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void SetActivate(bool isActivate)
        {
            // The id-less SetActivate forwards a single flag; its id twin below takes the same
            // flag after the id.
            action.SetActivate(isActivate);
        }

        /// <summary>
        /// 创建动画
        /// </summary>
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public int SubInit(string childPath)
        {
            // The int is returned to Lua unchanged; this component keeps no record of it.
            return action.SubInit(childPath);
        }

        /// <summary>
        /// 添加事件关键帧(兼容使用)
        /// </summary>
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void AddEvent(int id, string clipName, LuaFunction callback, float time)
        {

            // Same wrapping as the id-less AddEvent, with id forwarded ahead of the clip name.
            System.Action action = () =>
            {
                callback?.Call(Owner.insTable);
            };
            this.action.AddEvent(id, clipName, action, time);
        }

        /// <summary>
        /// 获取布尔类型参数(兼容使用)
        /// </summary>
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public bool GetBool(int id, string name)
        {
            // Each id overload differs from its id-less twin only by forwarding id first; no
            // lookup or check of id happens here.
            return action.GetBool(id, name);

        }
        /// <summary>
        /// 获取浮点类型参数(兼容使用)
        /// </summary>
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public float GetFloat(int id, string name)
        {
            // Returns the action's float unchanged for the given id and name.
            return action.GetFloat(id, name);
        }
        /// <summary>
        /// 获取整型类型参数(兼容使用)
        /// </summary>
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public int GetInt(int id, string name)
        {
            return action.GetInt(id, name);
        }
        /// <summary>
        /// 激活动画(兼容使用)
        /// </summary>
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void SetActivate(int id, bool isActivate)
        {
            action.SetActivate(id, isActivate);
        }

        /// <summary>
        /// 设置布尔类型参数(兼容使用)
        /// </summary>
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void SetBool(int id, string name, bool b)
        {
            // Setters return nothing, so Lua gets no result from them.
            action.SetBool(id, name, b);
        }

        /// <summary>
        /// 设置浮点类型参数(兼容使用)
        /// </summary>
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void SetFloat(int id, string name, float f)
        {
            action.SetFloat(id, name, f);
        }

        /// <summary>
        /// 设置整型类型参数(兼容使用)
        /// </summary>
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void SetInt(int id, string name, int i)
        {
            action.SetInt(id, name, i);
        }

        /// <summary>
        /// 设置触发类型参数(兼容使用)
        /// </summary>
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void SetTrigger(int id, string name)
        {
            action.SetTrigger(id, name);
        }

        /// <summary>
        /// 设置是否通过虚拟时间控制运行速率
        /// </summary>
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void SetUseVirtualtime(int id, bool value)
        {
            // This method exists only in the id form; the class has no id-less SetUseVirtualtime.
            action.SetUseVirtualtime(id, value);
        }
    }
}
