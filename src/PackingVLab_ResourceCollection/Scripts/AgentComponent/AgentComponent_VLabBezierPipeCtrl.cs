/*
 * Passes Lua-callable pipe calls to an IBezierPipeCtrlAction that is fetched from the agent on
 * first access and kept in _action. Bind, Init and UpdateMesh forward their arguments unchanged
 * and return whatever the action returns. Init takes eleven arguments and returns an int, and
 * UpdateMesh takes an int bezierId. The wrapper adds no checks of its own.
 */
using AgentAttributeInCSharp;
using AgentSystem;
using ASETool;
using IxroTix;
using UnityEngine;

namespace AgentSystemExtension
{
    class AgentComponent_VLabBezierPipeCtrl : AgentComponentBase
    {
        private IBezierPipeCtrlAction _action = null;

        private IBezierPipeCtrlAction action
        {
            get
            {
                // If GetAction yields null, the field stays null and the lookup runs again on the
                // next access instead of caching the failure.
                if (_action == null)
                {
                    _action = this.GetAction<IBezierPipeCtrlAction>();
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
        public int Init(string path, string bodyGoPath, string point1Path, string point2Path, Vector3 point1Dir, Vector3 point2Dir, float cornerScale, int cornerStep, int circleStep, float radius, bool isUpdate)
        {
            return action.Init(path, bodyGoPath, point1Path, point2Path, point1Dir, point2Dir, cornerScale, cornerStep, circleStep, radius, isUpdate);
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.NONE, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void UpdateMesh(int bezierId)
        {
            action.UpdateMesh(bezierId);
        }
    }
}
