/*
 * Lets Lua scripts drive a container's liquid suction. Each method is marked for public Lua access
 * with FuncNetPro.SINGLE. It passes its arguments unchanged to the action object held by the
 * generic base class, typed as IContainerLiquidSuction.
 */
using UnityEngine;
using AgentAttributeInCSharp;
using IxroTix;

namespace AgentSystemExtension
{
    class AgentComponent_VLabContainerLiquidSuction : AgentComponent_VLabBase<IContainerLiquidSuction>
    {
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.PUBLIC, FuncNetPro = FUNCNETPRO.SINGLE)]
        public bool Bind(ulong entityID)
        {
            // The result is whatever the action's Bind reports. This wrapper adds no check of
            // entityID.
            return this.action.Bind(entityID);
        }


        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.PUBLIC, FuncNetPro = FUNCNETPRO.SINGLE)]
        public void Create(string childPath)
        {
            this.action.Create(childPath);
        }


        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.PUBLIC, FuncNetPro = FUNCNETPRO.SINGLE)]
        public void Destroy()
        {
            this.action.Destroy();
        }


        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.PUBLIC, FuncNetPro = FUNCNETPRO.SINGLE)]
        public void SetLiquidDirection(int dir)
        {
            // The direction is forwarded as a plain int; the valid values are defined by the
            // action, not here.
            this.action.SetLiquidDirection(dir);
        }

    }
}
