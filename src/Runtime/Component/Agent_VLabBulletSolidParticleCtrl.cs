/*
 * Lets Lua scripts drive an IBulletSolidParticleCtrlAction, which is looked up once and cached.
 * Most methods pass their arguments straight to it. The two callback setters wrap a Lua function
 * in a System.Action<float> so that the action can call back into Lua. Each wrapped call passes
 * the owner's insTable first and the float ID second, so the Lua function gets the owner table as
 * its first argument.
 */
using ASETool;
using IxroTix;
using ASEVLabMessageUnity;
using AgentAttributeInCSharp;
using AgentSystem;
using System;
using UnityEngine;

namespace AgentSystemExtension
{
	internal class AgentComponent_VLabBulletSolidParticleCtrl : AgentComponentBase
    {
        /// <summary>
        /// Every method shares this cache. It is filled on the first read of the action property.
        /// </summary>
        private IBulletSolidParticleCtrlAction _action = null;

        private IBulletSolidParticleCtrlAction action
        {
            get
            {
                // The lookup runs once and the result is reused. A null result leaves the cache
                // empty, so the next access tries again.
                if (_action == null)
                {
                    _action = this.GetAction<IBulletSolidParticleCtrlAction>();
                }

                return _action;
            }
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.WHOLELUAREADABLE, FuncNetPro =
            AgentAttributeInCSharp.FUNCNETPRO.CLIENTMASTER)]
        public bool Bind(ulong entityID)
        {
            return action.Bind(entityID);
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.WHOLELUAREADABLE, FuncNetPro =
            AgentAttributeInCSharp.FUNCNETPRO.CLIENTMASTER)]
        public bool InitColliderPath(string childPath)
        {
            return action.InitColliderPath(childPath);
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.WHOLELUAREADABLE, FuncNetPro =
            AgentAttributeInCSharp.FUNCNETPRO.CLIENTMASTER)]
        public void SetSystemStatus(bool input)
        {
            action.SetSystemStatus(input);
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.WHOLELUAREADABLE, FuncNetPro =
            AgentAttributeInCSharp.FUNCNETPRO.CLIENTMASTER)]
        public void SetObjectID(float _id)
        {
            action.SetObjectID(_id);
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.WHOLELUAREADABLE, FuncNetPro =
            AgentAttributeInCSharp.FUNCNETPRO.CLIENTMASTER)]
        public void SetIntoBulletAction(NLua.LuaFunction _action)
        {
            //处理Lua回调
            if (_action == null)
            {
                // A null Lua function logs an error and returns early. The action is not called,
                // so nothing is registered by this call.
                Debug.LogError(string.Format("SetIntoBulletAction ERROR : LuaFunction回调函数为空"));
                return;
            }
            // Inside this method the parameter _action hides the field of the same name. The
            // lambda therefore captures the Lua function, not the cached action, while action (no
            // underscore) below still means the property.
            System.Action<float> calBack = (float ID) =>
            {
                if (_action == null)
                    return;
                // Owner.insTable is read each time the delegate runs, not when it is registered.
                // For example, if the action invokes the delegate with 3.0, the Lua function runs
                // as f(insTable, 3.0).
                _action.Call(Owner.insTable, ID);
            };
            action.SetIntoBulletAction(calBack);
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.WHOLELUAREADABLE, FuncNetPro =
            AgentAttributeInCSharp.FUNCNETPRO.CLIENTMASTER)]
        public void SetExitBulletAction(NLua.LuaFunction _action)
        {
            //处理Lua回调
            if (_action == null)
            {
                Debug.LogError(string.Format("SetExitBulletAction ERROR : LuaFunction回调函数为空"));
                return;
            }
            System.Action<float> calBack = (float ID) =>
            {
                if (_action == null)
                    return;
                _action.Call(Owner.insTable, ID);
            };
            // This uses the same wrapping as SetIntoBulletAction but hands the delegate to the
            // exit setter, so the two Lua functions are registered separately.
            action.SetExitBulletAction(calBack);
        }

    }
}
