/*
 * Forwards skinned-mesh calls to an ISkinnerdMeshAbilityAction, which is obtained through
 * GetAction on first use and cached afterwards. InitSkinnedMesh returns an int from the action.
 * SetBlendShapes takes an int id as its first argument and passes it on together with the index
 * and value.
 */
using UnityEngine;
using AgentAttributeInCSharp;
using ASETool;
using AgentSystem;
using IxroTix;

namespace AgentSystemExtension
{
    internal class AgentComponent_VLabSkinnerdMeshAbility : AgentComponentBase
    {
        ISkinnerdMeshAbilityAction _action = null;

        ISkinnerdMeshAbilityAction action
        {
            get
            {
                if (_action == null)
                {
                    _action = this.GetAction<ISkinnerdMeshAbilityAction>();
                }
                return _action;
            }
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.CAN, FuncNetPro = FUNCNETPRO.CAN)]
        public bool Bind(ulong entityID)
        {
            return action.Bind(entityID);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.CAN, FuncNetPro = FUNCNETPRO.CAN)]
        public int InitSkinnedMesh(string path)
        {
            return action.InitSkinnedMesh(path);
        }

        /// <summary>
        /// id, index and value reach the action unchanged, with no bounds check on index here.
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.CAN, FuncNetPro = FUNCNETPRO.CAN)]
        public void SetBlendShapes(int id,int index,float value)
        {
            action.SetBlendShapes(id,index,value);
        }
    }
}
