/*
 * Drives liquids, smoke, flowing solids and solid objects through the IChemicalsCtrl action
 * provided by AgentComponent_VLabBase. The create methods return int ids, which the other methods
 * for the same kind take back. Liquid, smoke and flowing-solid content arrives from Lua as a
 * table, and GetContentInfo reduces it to a dictionary of positive float amounts, so zero or
 * negative entries never reach the action. Levels are passed as floats with no range check here.
 */
using AgentAttributeInCSharp;
using AgentSystem;
using ASETool;
using IxroTix;
using NLua;
using System.Collections.Generic;

namespace AgentSystemExtension
{
    class AgentComponent_VLabChemicalsCtrl : AgentComponent_VLabBase<IChemicalsCtrl>
    {
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.NONE, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public bool Bind(ulong entityID)
        {
            return action.Bind(entityID);
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.NONE, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public int CreateLiquid(string goPath, int containerType)
        {
            return action.CreateLiquid(goPath, containerType);
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.NONE, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void DestroyLiquid(int id)
        {
            action.DestroyLiquid(id);
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.NONE, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void SetLiquidLevel(int id, float level)
        {
            action.SetLiquidLevel(id, level);
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.NONE, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void SetLiquidContent(int id, LuaTable content)
        {
            // SetLiquidContent, SetSmokeContent and SetFlowSolidContent all go through
            // GetContentInfo, so they filter content in the same way.
            action.SetLiquidContent(id, GetContentInfo(content));
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.NONE, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public int CreateSmoke(string goPath, int containerType)
        {
            return action.CreateSmoke(goPath, containerType);
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.NONE, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void DestroySmoke(int id)
        {
            action.DestroySmoke(id);
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.NONE, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void SetSmokeContent(int id, LuaTable content)
        {
            action.SetSmokeContent(id, GetContentInfo(content));
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.NONE, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public int CreateFlowSolid(string goPath)
        {
            return action.CreateFlowSolid(goPath);
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.NONE, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void DestoryFlowSolid(int id)
        {
            action.DestoryFlowSolid(id);
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.NONE, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void SetFlowSolidContent(int id, LuaTable content)
        {
            action.SetFlowSolidContent(id, GetContentInfo(content));
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.NONE, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void SetFlowSolidLevel(int id, float level)
        {
            action.SetFlowSolidLevel(id, level);
        }

        /// <summary>
        /// Unlike the other create methods, this one takes a parent path and two names rather than
        /// a container type. It still returns an int id, which GetSolidFullPath and DestrotySolid
        /// accept.
        /// </summary>
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.NONE, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public int CreateSolid(string parentPath,string SolidChemicalName,string name)
        {
           return action.CreateSolid(parentPath, SolidChemicalName, name);
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.NONE, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public string GetSolidFullPath(int solidID)
        {
            return action.GetSolidFullPath(solidID);
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.NONE, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void DestrotySolid(int solidID)
        {
            action.DestrotySolid(solidID);
        }

        /// <summary>
        /// Keeps only entries that have a string key and a float, double or long value above
        /// 0.000001. Doubles and longs are narrowed with Convert.ToSingle. For example, a table
        /// holding water = 0.5, salt = 0 and a numeric key 1 mapped to 2 yields only water at 0.5:
        /// salt fails the threshold and the numeric key is skipped.
        /// </summary>
        private Dictionary<string, float> GetContentInfo(LuaTable table)
        {
            Dictionary<string, float> data = new Dictionary<string, float>();
            foreach (object key in table.Keys)
            {
                if (table[key] is float && key is string)
                {
                    float value = (float)table[key];
                    // Because the threshold is slightly above zero, tiny positive amounts such as
                    // 1e-7 are dropped along with zero and negatives.
                    if (value > 0.000001f) data.Add(key.ToString(), value);
                }
                else if ((table[key] is double || table[key] is long) && key is string)
                {
                    // A long too large for float loses precision in this conversion instead of
                    // failing.
                    float value = System.Convert.ToSingle(table[key]);
                    if (value > 0.000001f) data.Add(key.ToString(), value);
                }
            }
            return data;
        }
    }
}
