/*
 * Exposes a raycast-info ability to Lua scripts by forwarding each Lua-callable method to an
 * IRaycastInfoAction that is fetched through GetAction on first use and then cached.
 * SetRaycastInfoCallback wraps a Lua function in a C# delegate, so each hit the action reports
 * reaches Lua with the owner's instance table ahead of the id, path and hit point.
 */
using System;
using ASETool;
using AgentSystem;
using AgentAttributeInCSharp;
using IxroTix;
using NLua;
using UnityEngine;

namespace AgentSystemExtension
{
    class AgentComponent_VLabRaycastInfo : AgentComponentBase
    {
        /// <summary>
        /// Stays null until the action property first resolves it; every later call reuses that
        /// same instance.
        /// </summary>
        private IRaycastInfoAction _action = null;

        private IRaycastInfoAction action
        {
            get
            {
                if (_action == null)
                {
                    _action = this.GetAction<IRaycastInfoAction>();
                }

                return _action;
            }
        }

        /// <summary>
        /// 绑定当前AgentComponent实例上下文
        /// </summary>
        /// <param name="entityID">实体ID</param>
        /// <returns></returns>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ALLOW)]
        public bool Bind(ulong entityID)
        {
            return action.Bind(entityID);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ALLOW)]
        public void Create(int entityID, string path)
        {
            action.Create(entityID, path);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ALLOW)]
        public void SetRaycastInfoCallback(LuaFunction callback)
        {
            // A null callback is logged and ignored, and the action is not given a delegate by
            // this call.
            if (callback == null)
            {
                UnityEngine.Debug.LogError($"SetRaycastInfoCallback ERROR : LuaFunction回调函数为空");
                return;
            }

            // The closure captures the Lua function; each report calls it with Owner.insTable
            // first, then ID, Path and point in that order.
            System.Action<int, string, Vector3> RaycastInfo = (int ID, string Path,Vector3 point) =>
            {
                if (callback == null)
                    return;

                callback.Call(Owner.insTable, ID, Path, point);
            };
            action.SetRaycastInfoCallback(RaycastInfo);
        }




      






    }
}
