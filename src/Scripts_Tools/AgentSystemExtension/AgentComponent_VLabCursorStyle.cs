/*
 * Exposes cursor management to Lua scripts as an agent component. Every public method is tagged
 * for Lua write access and forwards its arguments unchanged to a single ICursorMgr, returning
 * whatever that manager returns. The manager comes from the Autofac container on first use and is
 * then reused, so all calls on an instance reach the same manager. The only logic of the
 * component's own is in AddCursorChangeAction, which adapts a Lua function into the manager's
 * two-name change handler.
 */
using Autofac;
using IxroTix;
using AgentSystem;
using AgentAttributeInCSharp;
using NLua;
using UnityEngine;
using SRInputInteractiveLib;

namespace AgentSystemExtension
{
    class AgentComponent_VLabCursorStyle : AgentComponentBase
    {
        /// <summary>
        /// Cache for the resolved manager; it stays null until the action property is first read.
        /// </summary>
        ICursorMgr _action = null;
        private ICursorMgr action
        {
            get
            {
                // Resolution is deferred to first use, so the container needs an ICursorMgr
                // registration only by the time a Lua call arrives, not when the component is
                // built. Once set, the cached instance is returned on every later call.
                if(_action == null)
                {
                    _action = DependencyInjection.Container.Resolve<ICursorMgr>();
                }
                return _action;
            }
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.Write)]
        public void Init(string cursorConfigPath)
        {
            action.Init(cursorConfigPath);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.Write)]
        public void AddCursor(string name, string texPath, Vector2 hotspot, string leftModel, string rightModel, Vector3 offset, uint level)
        {
            action.AddCursor(name, texPath, hotspot, leftModel, rightModel, offset, level);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.Write)]
        public void RemoveCursor(string name, int type)
        {
            action.RemoveCursor(name, type);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.Write)]
        public CursorInfo GetCursorInfo(string name)
        {
            return action.GetCursorInfo(name);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.Write)]
        public void SetPCCursorInfo(string name, string texPath, Vector2 hotspot)
        {
            action.SetPCCursorInfo(name, texPath, hotspot);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.Write)]
        public void SetVRCursorInfo(string name, string leftModel, string rightmodel, Vector3 offset)
        {
            action.SetVRCursorInfo(name, leftModel, rightmodel, offset);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.Write)]
        public int GetCount()
        {
            return action.GetCount();
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.Write)]
        public void SetCursorLevel(string name, uint nLevel)
        {
            action.SetCursorLevel(name, nLevel);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.Write)]
        public int GetCursorLevel(string name)
        {
            return action.GetCursorLevel(name);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.Write)]
        public void SetActiveCursor(string name)
        {
            action.SetActiveCursor(name);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.Write)]
        public void DisactiveCursor(string name)
        {
            action.DisactiveCursor(name);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.Write)]
        public string currentCursor(int type)
        {
            return action.currentCursor(type);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.Write)]
        public void AddCursorChangeAction(LuaFunction callback)
        {
            // The Lua function is called with the owner's instance table first, then the previous
            // and new cursor names, so a Lua handler written as a method receives its self. A
            // lambda is registered even when callback is null; the ?. then turns each change into
            // a no-op.
            action.OnChangeAction((_lastName, _curName) =>
            {
                callback?.Call(Owner.insTable, _lastName, _curName);
            });
        }
    }
}
