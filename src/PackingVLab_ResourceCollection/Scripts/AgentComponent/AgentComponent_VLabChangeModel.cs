/*
 * Lets scripts swap models and adjust child transforms and material colours through an
 * IChangeModelAction resolved from the agent on first use. Only BindPath carries the Lua-access
 * attribute. It converts a Lua table into a string-to-string dictionary before handing it over,
 * while the other methods pass plain arguments straight through.
 */
using AgentAttributeInCSharp;
using AgentSystem;
using ASETool;
using IxroTix;
using NLua;
using UnityEngine;

namespace AgentSystemExtension
{
    public class AgentComponent_VLabChangeModel : AgentComponentBase
    {
        private IChangeModelAction _action;

        private IChangeModelAction action
        {
            get
            {
                if (_action == null)
                {
                    _action = this.GetAction<IChangeModelAction>();
                }
                return _action;
            }
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.NONE, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public bool BindPath(LuaTable pathTable)
        {
            // LuaConvert does the table conversion, and the resulting dictionary goes to the
            // action as-is, with no checks here on its keys or values.
            var dic = LuaConvert.LuaTable2Dictionary<string, string>(pathTable);
            return action.BindPath(dic);
        }

        public  bool ChangeModle(string toggleId)
        {
          return action.ChangeModle(toggleId);
        }

        public  bool Bind(ulong entityID)
        {
            return action.Bind(entityID);
        }

        /// <summary>
        /// When a C# caller omits a, it defaults to 1, and all four components are passed on
        /// unchanged.
        /// </summary>
        public bool ChangeMaterialColor(string path, int type, float r, float g, float b, float a = 1)
        {
            return action.ChangeMaterialColor(path, type, r, g, b, a);
        }

        /// <summary>
        /// Same forwarding as ChangeMaterialColor, with the extra matindex argument passed through
        /// untouched.
        /// </summary>
        public bool ChangeIndexMaterialColor(string path, int type, int matindex, float r, float g, float b, float a = 1)
        {
            return action.ChangeIndexMaterialColor(path, type, matindex, r,  g,  b,  a);
        }

        public bool ChangeChildLocalAngle(string path, float x, float y, float z)
        {
            return action.ChangeChildLocalAngle(path, x, y, z);
        }

        public bool ChangeChildLocalPosition(string path, float x, float y, float z)
        {
            return action.ChangeChildLocalPosition(path, x, y, z);
        }

        public bool ChangeChildLocalScale(string path, float x, float y, float z)
        {
            return action.ChangeChildLocalScale(path, x, y, z);
        }
    }
}
