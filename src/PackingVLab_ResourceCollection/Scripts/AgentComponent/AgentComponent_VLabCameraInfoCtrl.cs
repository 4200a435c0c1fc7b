/*
 * Lets Lua scripts read a camera's position, rotation and field of view through an
 * ICameraInfoCtrlAction, which is fetched lazily from the agent and cached. Create takes a path
 * and returns an int, and each of the four getters takes an int id and forwards it straight to the
 * action. The wrapper keeps no state beyond the cached action reference.
 */
using AgentAttributeInCSharp;
using AgentSystem;
using ASETool;
using IxroTix;
using UnityEngine;

namespace AgentSystemExtension
{
    class AgentComponent_VLabCameraInfoCtrl : AgentComponentBase
    {
        private ICameraInfoCtrlAction _action = null;

        private ICameraInfoCtrlAction action
        {
            get
            {
                // The null check runs on every access, so a lookup that returned null is retried
                // rather than remembered.
                if (_action == null)
                {
                    _action = this.GetAction<ICameraInfoCtrlAction>();
                }
                return _action;
            }
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.NONE, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public bool Bind(ulong entityID)
        {
            return action.Bind(entityID);
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.NONE, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public int Create(string path)
        {
            return action.Create(path);
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.NONE, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public Vector3 GetCameraEulerAngles(int id)
        {
            return action.GetCameraEulerAngles(id);
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.NONE, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public Quaternion GetCameraRotation(int id)
        {
            return action.GetCameraRotation(id);
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.NONE, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public Vector3 GetCameraPosition(int id)
        {
            return action.GetCameraPosition(id);
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.NONE, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public float GetCameraFieldOfView(int id)
        {
            return action.GetCameraFieldOfView(id);
        }
    }
}
