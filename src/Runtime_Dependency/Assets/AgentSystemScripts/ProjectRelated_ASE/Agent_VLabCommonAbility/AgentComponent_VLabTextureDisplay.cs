/*
 * Forwards texture calls to an ITextureDisplayAction, fetched through GetAction on first access
 * and cached. Every method except ShowDisplay returns the action's bool unchanged. CreateDisplay,
 * BindDisplay and ShowDisplay share a string id: CreateDisplay is given a length for it and
 * BindDisplay an index.
 */
using UnityEngine;
using AgentAttributeInCSharp;
using ASETool;
using AgentSystem;
using IxroTix;

namespace AgentSystemExtension
{
    internal class AgentComponent_VLabTextureDisplay : AgentComponentBase
    {
        ITextureDisplayAction _action;

        ITextureDisplayAction action
        {
            get
            {
                if (_action == null)
                {
                    _action = this.GetAction<ITextureDisplayAction>();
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
        public bool Init()
        {
            return action.Init();
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.CAN, FuncNetPro = FUNCNETPRO.CAN)]
        public bool BindTexture(string key, string path)
        {
            return action.BindTexture(key, path);
        }

        /// <summary>
        /// lenght passes through unchanged; nothing here checks that a later BindDisplay indexId
        /// stays below it.
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.CAN, FuncNetPro = FUNCNETPRO.CAN)]
        public bool CreateDisplay(string id,int lenght)
        {
            return action.CreateDisplay(id, lenght);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.CAN, FuncNetPro = FUNCNETPRO.CAN)]
        public bool BindDisplay(string id,int indexId,string path)
        {
            return action.BindDisplay(id, indexId, path);
        }

        /// <summary>
        /// Returns nothing, so callers get no success flag from this call, unlike every other
        /// method in this class.
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.CAN, FuncNetPro = FUNCNETPRO.CAN)]
        public void ShowDisplay(string id,string str)
        {
            action.ShowDisplay(id, str);
        }

    }

}
