/*
 * Forwards calls to an ISolidParticlePhenomenonAction that the generic base class supplies as
 * action. SetPhenomenonTypes first turns a Lua table into a list of strings, then passes that list
 * on and returns the action's bool result.
 */
using AgentAttributeInCSharp;
using ASETool;
using AgentSystem;
using IxroTix;
using NLua;
using System.Collections.Generic;
using UnityEngine;

namespace AgentSystemExtension
{
    internal class AgentComponent_VLabSolidParticlePhenomenon
        : AgentComponent_VLabBase<ISolidParticlePhenomenonAction>
    {
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.CAN, FuncNetPro = FUNCNETPRO.CAN)]
        public bool Bind(ulong entityID)
        {
            return action.Bind(entityID);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.CAN, FuncNetPro = FUNCNETPRO.CAN)]
        public bool SetPhenomenonTypes(LuaTable luaTable)
        {
            return action.SetPhenomenonTypes(ConvertString(luaTable));
        }

        /// <summary>
        /// Walks the table's keys and adds the string form of each key's value. The keys themselves
        /// are dropped, so a table {x = "a"} yields just "a", and an empty table yields an empty
        /// list. Entries appear in the order the Keys collection yields them.
        /// </summary>
        private List<string> ConvertString(LuaTable table)
        {
            var targets = new List<string>();
            foreach (var key in table.Keys)
            {
                // A value that is not a string becomes its C# ToString text, so a Lua number is
                // formatted by .NET rules.
                targets.Add(table[key].ToString());
            }
            return targets;
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.CAN, FuncNetPro = FUNCNETPRO.CAN)]
        public void Dispose()
        {
            action.Dispose();
        }
    }
}
