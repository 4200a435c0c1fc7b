/****************************************************
    文件：AgentComponent_VLabColInfo.cs
    日期：2022/6/15 10:28:45
	功能：碰撞组件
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
    /// Exposes an IColInfoAction to Lua through a lazily fetched, cached action. Create returns an
    /// int id for an entity and path, and the enter, exit and stay setters and WillDestroy take an
    /// int id. Each setter wraps the Lua function in an Action&lt;UInt64, string, string&gt;, so
    /// the action reports events as an id and two strings. Lua receives these after the owner's
    /// insTable.
    /// </summary>
    class AgentComponent_VLabColInfo : AgentComponentBase
    {
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.ALL_FUNCS, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.INVALID)]
        public bool Bind(ulong entityID)
        {
            return action.Bind(entityID);
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.ALL_FUNCS, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.INVALID)]
        public int Create(ulong entityID, string path)
        {
            return action.Create(entityID, path);
        }
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.ALL_FUNCS, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.INVALID)]
        public void SetEnterAction(int id, LuaFunction _action)
        {
            // The wrapper checks the LuaFunction only when it fires, so a nil function leaves the
            // callback silent.
            Action<UInt64, string, string> enterAction = (ID, Path, MaPath) =>
            {
                if (_action == null)
                    return;

                // Lua handlers receive arguments in this order: insTable, ID, Path, MaPath.
                _action.Call(Owner.insTable, ID, Path, MaPath);
            };

            action.SetEnterAction(id, enterAction);
        }
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.ALL_FUNCS, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.INVALID)]
        public void SetExitAction(int id, LuaFunction _action)
        {
            // Same shape as the enter wrapper, registered as the exit callback.
            Action<UInt64, string, string> exitAction = (ID, Path, MaPath) =>
            {
                if (_action == null)
                    return;

                _action.Call(Owner.insTable, ID, Path, MaPath);
            };

            action.SetExitAction(id, exitAction);
        }
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.ALL_FUNCS, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.INVALID)]
        public void SetStayAction(int id, LuaFunction _action)
        {
            // Stay wrapper; it reuses the name enterAction but is registered through
            // SetStayAction.
            Action<UInt64, string, string> enterAction = (ID, Path, MaPath) =>
            {
                if (_action == null)
                    return;

                _action.Call(Owner.insTable, ID, Path, MaPath);
            };

            action.SetStayAction(id, enterAction);
        }
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.ALL_FUNCS, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.INVALID)]
        public void WillDestroy(int id)
        {
            // Only the id is forwarded; this component keeps no per-id state to release itself.
            action.WillDestroy(id);
        }
        /// <summary>
        /// Cached action. The LuaFunction parameters named _action in the setters hide this field.
        /// </summary>
        private IColInfoAction _action = null;

        private IColInfoAction action
        {
            get
            {// 面向接口编程，避免太直接依赖于具体实现
                // Fetched on first use, and fetched again on each access while GetAction returns
                // null.
                if (_action == null)
                {
                    _action = this.GetAction<IColInfoAction>();
                }
                return _action;
            }
        }

    }



}
