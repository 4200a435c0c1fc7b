/****************************************************
    文件：AgentComponent_VLabCloseTouchCtrl.cs
    日期：2022/6/14 16:26:28
	功能：靠近Touch组件
*****************************************************/
using AgentAttributeInCSharp;
using AgentSystem;
using ASETool;
using IxroTix;
using Autofac.Core;
using NLua;
using System;
using VLabGeneralAbility.Adsorb;
namespace AgentSystemExtension
{
    /// <summary>
    /// Forwards Lua calls to an ICloseTouchAction that is fetched lazily and cached. Bind and
    /// CreatCloseTouch take an entity id, and CreatCloseTouch returns an int id; every other method
    /// takes an int id. OnBeginMove, OnMoving and OnEndMove pass move phases from Lua to the
    /// action, and SetRate passes a float. The three SetOn*Close methods register callbacks as C#
    /// Action&lt;UInt64, string&gt; wrappers around the Lua function, so the action never handles
    /// NLua types.
    /// </summary>
    class AgentComponent_VLabCloseTouchCtrl : AgentComponentBase
    {
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.ALL_FUNCS, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.INVALID)]
        public bool Bind(ulong entityID)
        {
            return action.Bind(entityID);
        }
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.ALL_FUNCS, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.INVALID)]
        public int CreatCloseTouch(ulong entityID, string path)
        {
            return action.CreatCloseTouch(entityID, path);
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.ALL_FUNCS, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.INVALID)]
        public void OnBeginMove(int id)
        {
            action.OnBeginMove(id);
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.ALL_FUNCS, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.INVALID)]
        public void OnEndMove(int id)
        {
            action.OnEndMove(id);
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.ALL_FUNCS, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.INVALID)]
        public void OnMoving(int id)
        {
            action.OnMoving(id);
        }



        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.ALL_FUNCS, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.INVALID)]
        public void SetOnBeginClose(int id, LuaFunction _action)
        {
            // A new wrapper is built on each call; the captured LuaFunction is tested when the
            // event fires, so nil makes the callback a no-op.
            Action<UInt64, string> enterAction = (ID, Path) =>
            {
                if (_action == null)
                    return;

                // Arguments reach Lua as insTable first, then the UInt64 id and the path from the
                // action.
                _action.Call(Owner.insTable, ID, Path);
            };

            action.SetOnBeginClose(id, enterAction);
        }
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.ALL_FUNCS, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.INVALID)]
        public void SetOnClose(int id, LuaFunction _action)
        {
            // Same wrapper as SetOnBeginClose, registered through SetOnClose.
            Action<UInt64, string> enterAction = (ID, Path) =>
            {
                if (_action == null)
                    return;

                _action.Call(Owner.insTable, ID, Path);
            };

            action.SetOnClose(id, enterAction);
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.ALL_FUNCS, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.INVALID)]
        public void SetOnEndClose(int id, LuaFunction _action)
        {
            // Same wrapper again, registered through SetOnEndClose.
            Action<UInt64, string> enterAction = (ID, Path) =>
            {
                if (_action == null)
                    return;

                _action.Call(Owner.insTable, ID, Path);
            };

            action.SetOnEndClose(id, enterAction);
        }


        /// <summary>
        /// The rate is forwarded without any check by this component.
        /// </summary>
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.ALL_FUNCS, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.INVALID)]
        public void SetRate(int id,float rate)
        {
            action.SetRate(id, rate);
        }

        /// <summary>
        /// Cached action. The LuaFunction parameters named _action in the setters hide this field.
        /// </summary>
        private ICloseTouchAction _action = null;

        private ICloseTouchAction action
        {
            get
            {// 面向接口编程，避免太直接依赖于具体实现
                // Fetched on first use, and fetched again on each access while GetAction returns
                // null.
                if (_action == null)
                {
                    _action = this.GetAction<ICloseTouchAction>();
                }
                return _action;
            }
        }

    }
}
