/*
 * Forwards Lua-callable mesh-deformation calls to an IHaiMianMeshCtrlAction that is cached on
 * first use. Only the two deform calls validate input, rejecting negative sizes with an error log
 * before the action is reached.
 */
using AgentAttributeInCSharp;
using IxroTix;
using UnityEngine;
using ASETool;

namespace AgentSystemExtension
{
    class AgentComponent_VLabHaiMianMeshCtrl : AgentSystem.AgentComponentBase
    {
        private IHaiMianMeshCtrlAction _action = null;
        private IHaiMianMeshCtrlAction action
        {
            get
            {
                if (_action == null)
                {
                    _action = this.GetAction<IHaiMianMeshCtrlAction>();
                }
                return _action;
            }
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.LUA,FuncNetPro =FUNCNETPRO.NONE)]
        public bool Bind(ulong entityID)
        {
            return action.Bind(entityID);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.LUA,FuncNetPro =FUNCNETPRO.NONE)]
        public void InitMeshPath(string path)
        {
            action.InitMeshPath(path);
        }
        
        
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.LUA,FuncNetPro =FUNCNETPRO.NONE)]
        public void DeformMesh(Vector3 position, float power, float inRadius)
        {
            // Zero passes, and only a negative radius is rejected; for example, -0.5 logs the
            // error and returns.
            if (inRadius < 0)
            {
                UnityEngine.Debug.LogError(string.Format("DeformMesh ERROR : 半径参数设置错误，不能为负数"));
                return;
            }
            action.DeformMesh(position, power, inRadius);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.LUA,FuncNetPro =FUNCNETPRO.NONE)]
        public void DeformSquareMesh(Vector3 position, float power, float length, float width)
        {
            // The call is rejected if either dimension is negative. For example, length 2 and
            // width -1 logs and returns without deforming.
            if (length < 0||width<0)
            {
                UnityEngine.Debug.LogError(string.Format("DeformMesh ERROR : 半径参数设置错误，不能为负数"));
                return;
            }
            action.DeformSquareMesh(position, power, length, width);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.LUA,FuncNetPro =FUNCNETPRO.NONE)]
        public void ResetMesh()
        {
            // Delegates the reset to the action; nothing is cached here.
            action.ResetMesh();
        }



    }

}
