/*
 * Creates, updates, counts and destroys chemical phenomena through the IChemicalPhenomenonAction
 * supplied by AgentComponent_VLabBase. Create and Update take a Lua table of phenomenon data and
 * run it through Convert, which keeps only string-keyed numeric entries and turns each value into
 * a string before the action sees it. Create returns an int id, and Destory, Update and IsExist
 * take an int id.
 */
using AgentAttributeInCSharp;
using AgentSystem;
using ASETool;
using IxroTix;
using NLua;
using System.Collections.Generic;

namespace AgentSystemExtension
{
    class AgentComponent_VLabChemicalPhenomenon : AgentComponent_VLabBase<IChemicalPhenomenonAction>
    {
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.NONE, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public bool Bind(ulong entityID)
        {
            return action.Bind(entityID);
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.NONE, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public int Create(string path, int phenomenonType, LuaTable phenomenonData)
        {
            return action.Create(path, phenomenonType, Convert(phenomenonData));
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.NONE, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public bool Destory(int id)
        {
            return action.Destory(id);
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.NONE, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public bool Update(int id, LuaTable phenomenonData)
        {
            return action.Update(id, Convert(phenomenonData));
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.NONE, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public int GetCount(int phenomenonType)
        {
            return action.GetCount(phenomenonType);
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.NONE, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public bool IsExist(int id)
        {
            return action.IsExist(id);
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.NONE, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public bool DestroyQiPaoParticle()
        {
            return action.DestroyQiPaoParticle();
        }
        /// <summary>
        /// Float, double and long values are converted with System.Convert.ToString, which uses the
        /// current culture. For example, a string key mapped to 1.5 becomes "1.5", or "1,5" under a
        /// culture with a comma decimal separator. Entries with non-string keys or with other value
        /// types, such as strings or booleans, are dropped without notice, so an empty or
        /// non-numeric table yields an empty dictionary.
        /// </summary>
        private Dictionary<string, string> Convert(LuaTable table)
        {
            Dictionary<string, string> data = new Dictionary<string, string>();
            foreach (object key in table.Keys)
            {
                if (table[key] is float && key is string)
                {
                    data.Add(key.ToString(), System.Convert.ToString(table[key]));
                }
                else if ((table[key] is double || table[key] is long) && key is string)
                {
                    data.Add(key.ToString(), System.Convert.ToString(table[key]));
                }
            }
            return data;
        }
    }
}
