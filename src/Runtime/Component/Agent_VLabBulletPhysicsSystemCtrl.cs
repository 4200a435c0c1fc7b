/*
 * Lets Lua scripts control a physics system. Each public method carries the AgentAttriInFunction
 * tag and passes its arguments unchanged to one IBulletPhysicsSystemCtrlAction, then returns that
 * action's result. The component looks the action up once and keeps it, so Bind, InitPhysicsSystem
 * and SetSystemStatus all reach the same object.
 */
using ASETool;
using IxroTix;
using ASEVLabMessageUnity;
using AgentAttributeInCSharp;
using AgentSystem;
using UnityEngine;

namespace AgentSystemExtension
{
	internal class AgentComponent_VLabBulletPhysicsSystemCtrl : AgentComponentBase
    {
        /// <summary>
        /// Holds the cached action. It stays null until the action property is first read.
        /// </summary>
        private IBulletPhysicsSystemCtrlAction _action = null;

        private IBulletPhysicsSystemCtrlAction action
        {
            get
            {
                // The lookup runs only while the cache is empty. If GetAction returns null, the
                // lookup runs again on every later access, and the forwarded call throws
                // NullReferenceException.
                if (_action == null)
                {
                    _action = this.GetAction<IBulletPhysicsSystemCtrlAction>();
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
        public bool InitPhysicsSystem(string path,int type,float Friction)
        {
            return action.InitPhysicsSystem(path,type,Friction);
        }
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.WHOLELUAREADABLE, FuncNetPro =
            AgentAttributeInCSharp.FUNCNETPRO.CLIENTMASTER)]
        public void SetSystemStatus(bool onff)
        {
            action.SetSystemStatus(onff);
        }
    }
}
