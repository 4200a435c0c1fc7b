/*
 * Exposes line-drawing operations to Lua scripts as local, publicly accessible agent functions,
 * each forwarding to an IxroTix.I3DLineDrawAction that is fetched lazily and then cached. Most
 * calls pass a leapID straight through to the action. Bind takes an entity ID and returns the
 * action's bool result. RecalculatePoint is the only method that converts its input: it turns a
 * Lua table of points into a Vector3 array before forwarding.
 */
using AgentAttributeInCSharp;
using AgentSystem;
using ASETool;
using NLua;
using UnityEngine;
namespace AgentSystemExtension
{
    internal class AgentComponent_VLab3DLineDraw : AgentComponentBase
    {
        /// <summary>
        /// Cached action; it stays null until the action property is first read.
        /// </summary>
        IxroTix.I3DLineDrawAction _action = null;

        IxroTix.I3DLineDrawAction action
        {
            get
            {
                // Fetched on first use and kept afterwards; if GetAction returns null, the next
                // access simply tries again.
                if(_action == null)
                {
                    _action = ASETool.AgentComponnetBaseExtension.GetAction<IxroTix.I3DLineDrawAction>(this);
                }
                return _action;
            }
        }
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public bool Bind(ulong entityID)
        {
            return action.Bind(entityID);
        }


        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void CleanLine(int leapID)
        {
            action.CleanLine(leapID);
        }
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public int Init(float Radiuses, string matepath, bool isCollider, int mode, int edge, string node, bool isEleLine = false)
        {
            return action.Init(Radiuses, matepath, isCollider, mode, edge, node, isEleLine);
        }
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void RecalculatePoint(LuaTable JointPositions, int leapID)
        {
            // A null table is logged and ignored, so no points reach the action.
            if(JointPositions == null)
            {
                Debug.Log("RecalculatePoint data error");
                return;
            }
            // Each table value must unbox to Vector3; any other value type makes the cast below
            // throw InvalidCastException.
            var values = JointPositions.Values as System.Collections.ICollection;
            var pos = new System.Collections.Generic.List<Vector3>();
            foreach (var t in values)
            {
                pos.Add((Vector3)t);
            }

            // Points are passed in the order Values enumerates them, so a table holding three
            // positions yields a three-element array.
            action.ReCaculatePoint(leapID, pos.ToArray());
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void SetMaterial(int input, int leapID)
        {
            // Arguments are reordered here: Lua passes input first, but the action takes leapID
            // first.
            action.SetMaterial(leapID, input);
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void SetNodeRotation(string node, int type, int leapID)
        {
            // SetNodeRotation likewise moves leapID to the front, ahead of node and type.
            action.SetNodeRotation(leapID, node, type);
        }
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public int GetCurrentNodeInsertIndex(Vector3 pos, int leapID)
        {
            return action.GetCurrentNodeInsertIndex(leapID, pos);
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public Vector3 CutDownLineWhenBreakAdsorbent(Vector3 pos, int type, int leapID)
        {
            return action.CutDownLineWhenBreakAdsorbent(leapID, pos, type);
        }
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void SetColliderTrigger(bool value, int leapID)
        {
            action.SetColliderTrigger(leapID, value);
        }
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public float GetEleLineScale(int leapID)
        {
            return action.GetEleLineScale(leapID);
        }
    }
}
