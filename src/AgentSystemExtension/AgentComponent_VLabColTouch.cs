/****************************************************
    文件：AgentComponent_VLabColTouch.cs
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
    /// Gives Lua access to an IColTouchAction that is fetched lazily and cached. InitCollision
    /// returns an int id for a path, and SetColInfo forwards an entity id and path for an id. The
    /// enter, exit and stay setters register Lua functions for an id, and ClearAllData and
    /// WillDestroy also take only the id. Callbacks are Action&lt;UInt64, string, string&gt;
    /// wrappers that call Lua with the owner's insTable, followed by ID, Path and MyPath.
    /// </summary>
    class AgentComponent_VLabColTouch : AgentComponentBase
    {
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.ALL_FUNCS, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.INVALID)]
        public bool Bind(ulong entityID)
        {
            return action.Bind(entityID);
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.ALL_FUNCS, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.INVALID)]
        public int InitCollision(string path)
        {
            // Setup takes only a path; an entity id and path are passed separately through
            // SetColInfo.
            return action.InitCollision(path);
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.ALL_FUNCS, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.INVALID)]
        public void SetColInfo(int id, ulong entityId, string path)
        {
            action.SetColInfo(id,entityId,path);
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.ALL_FUNCS, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.INVALID)]
        public void SetEnterAction(int id, LuaFunction _action)
        {
            // The LuaFunction is checked only when the event fires, so registering nil yields a
            // silent callback.
            Action<UInt64, string, string> enterAction = (ID, Path, MyPath) =>
            {
                if (_action == null)
                    return;

                _action.Call(Owner.insTable, ID, Path, MyPath);
            };

            action.SetEnterAction(id, enterAction);
        }
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.ALL_FUNCS, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.INVALID)]
        public void SetExitAction(int id, LuaFunction _action)
        {
            // Same shape as the enter wrapper, registered as the exit callback.
            Action<UInt64, string, string> exitAction = (ID, Path, MyPath) =>
            {
                if (_action == null)
                    return;

                _action.Call(Owner.insTable, ID, Path, MyPath);
            };

            action.SetExitAction(id, exitAction);
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.ALL_FUNCS, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.INVALID)]
        public void ClearAllData(int id)
        {
            // This component holds no per-id data, so ClearAllData and WillDestroy depend entirely
            // on the action.
            action.ClearAllData(id);
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.ALL_FUNCS, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.INVALID)]
        public void SetStayAction(int id, LuaFunction _action)
        {
            // Stay wrapper; it reuses the name enterAction but is registered through
            // SetStayAction.
            Action<UInt64, string,string> enterAction = (ID, Path, MyPath) =>
            {
                if (_action == null)
                    return;

                _action.Call(Owner.insTable, ID, Path, MyPath);
            };

            action.SetStayAction(id, enterAction);
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.ALL_FUNCS, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.INVALID)]
        public void WillDestroy(int id)
        {
            action.WillDestroy(id);
        }

        /// <summary>
        /// Cached action. The LuaFunction parameters named _action in the setters hide this field.
        /// </summary>
        private IColTouchAction _action = null;

        private IColTouchAction action
        {
            get
            {// 面向接口编程，避免太直接依赖于具体实现
                // Fetched on first use, and fetched again on each access while GetAction returns
                // null.
                if (_action == null)
                {
                    _action = this.GetAction<IColTouchAction>();
                }
                return _action;
            }
        }

    }



}
