/*
 * Lets Lua scripts create raycast-inspection targets and fire test rays through an
 * IRaycastInspectionAction that is resolved lazily through GetAction and cached. Create returns an
 * int id, and RaycastTest and SetInspectionAction take that id to address one target. RaycastTest
 * checks its arguments before forwarding, and SetInspectionAction turns a Lua function into a
 * delegate that calls back with the owner's instance table first.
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
    class AgentComponent_VLabRaycastInspection : AgentComponentBase
    {
        private IRaycastInspectionAction _action=null;

        private IRaycastInspectionAction action
        {
            get
            {
                if (_action == null)
                {
                    _action = this.GetAction<IRaycastInspectionAction>();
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
        public int Create(string path)
        {
            return action.Create(path);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ALLOW)]
        public void RaycastTest(int id, Vector3 origin, Vector3 direction, float maxDistance, int layerMask)
        {
            // Only layerMask values from 0 to 31 pass: 8 is forwarded, but -1 or 32 is logged and
            // no ray is cast.
            if ((layerMask < 0 || layerMask > 31))
            {
                UnityEngine.Debug.LogError($"RaycastTest ERROR : layerMask值范围设置错误。正确范围为[0,31]");
                return;
            }

            // A negative distance is rejected the same way; zero is allowed through.
            if (maxDistance<0)
            {
                UnityEngine.Debug.LogError($"RaycastTest ERROR : maxDistance值范围设置错误。不能为负数");
                return;
            }




            action.RaycastTest(id, origin, direction, maxDistance, layerMask);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ALLOW)]
        public void SetInspectionAction(int id, LuaFunction callback)
        {
            if (callback == null)
            {
                UnityEngine.Debug.LogError($"SetInspectionAction ERROR : LuaFunction回调函数为空");
                return;
            }

            // The same wrapping as the info callback, except that it is registered under the
            // target id, so each target created by Create can have its own Lua handler.
            System.Action<int, string,Vector3> RaycastInspection = (int ID, string Path, Vector3 point) =>
            {
                if (callback == null)
                    return;

                callback.Call(Owner.insTable, ID, Path, point);
            };
            action.SetInspectionAction(id, RaycastInspection);
        }

    }



}
