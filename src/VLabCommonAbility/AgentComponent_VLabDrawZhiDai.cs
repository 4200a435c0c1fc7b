/*
 * Wraps a lazily fetched IDrawZhiDaiAction and forwards each call to it; every method is marked
 * for Lua access. SetAllPosition is the only method with logic of its own: it turns a Lua table
 * into a Vector3 array. Bind, Init and the setters pass their arguments through unchanged.
 */
using AgentSystem;
using AgentAttributeInCSharp;
using UnityEngine;
using NLua;
using ASETool;
using IxroTix;

namespace AgentSystemExtension
{
    public class AgentComponent_VLabDrawZhiDai : AgentComponentBase
    {
        private IDrawZhiDaiAction _action = null;
        /// <summary>
        /// Caches the first non-null result of GetAction; while GetAction returns null, every
        /// access repeats the lookup.
        /// </summary>
        private IDrawZhiDaiAction action
        {
            get
            {
                if(_action == null)
                    _action = this.GetAction<IDrawZhiDaiAction>();
                return _action;
            }
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.Write)]
        public bool Bind(ulong entityID)
        {
            return action.Bind(entityID);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.Write)]
        public void ClearPosition()
        {
            action.ClearPosition();
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.Write)]
        public void SetColliderState(bool enabled)
        {
            action.SetColliderState(enabled);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.Write)]
        public Vector3[] GetAllPointPosition()
        {
            return action.GetAllPointPosition();
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.Write)]
        public void Init(string path, float length, float wide, float high)
        {
            action.Init(path, length, wide, high);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.Write)]
        public void SetAllPosition(LuaTable table)
        {
            // The array is sized for every table value, then Array.Resize trims it to the number
            // kept, so a table of four values with one non-Vector3 entry yields a three-point
            // array.
            Vector3[] points = new Vector3[table.Values.Count];
            int cout = 0;
            foreach (var item in table.Values)
            {
                // Entries that are not Vector3 are skipped rather than left behind as zero
                // vectors.
                if (item is Vector3 && item != null)
                {
                    points[cout] = (Vector3)item;
                    cout++;
                }
            }
            System.Array.Resize(ref points, cout);
            action.SetAllPosition(points);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.Write)]
        public void SetChangeSize(float length, float wide, float high)
        {
            action.SetChangeSize(length, wide, high);
        }
    }
}
