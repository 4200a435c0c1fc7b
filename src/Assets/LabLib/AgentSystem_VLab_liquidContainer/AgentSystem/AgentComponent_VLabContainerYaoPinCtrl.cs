/*
 * Lets Lua scripts call a set of liquid-container operations, such as binding, creating,
 * destroying, changing the model and reading or tuning liquid values. Each public method passes
 * its arguments unchanged to the `action` object from the base component and returns its result as
 * is. The class keeps no state of its own and enforces no call order, so any such rules sit with
 * `action`.
 */
using AgentAttributeInCSharp;
using AgentSystem;
using IxroTix;
using NLua;
using UnityEngine;
using VLabInteractiveAbility;

namespace AgentSystemExtension
{
    /// <summary>
    /// The generic argument given to the base is the only tie between this class and the type it
    /// wraps; the class adds nothing but the wrappers below.
    /// </summary>
    class AgentComponent_VLabContainerYaoPinCtrl : AgentComponent_VLabBase<IContainerYaoPinCtrl>
    {
        /// <summary>
        /// Every method here carries the same attribute settings, LuaAccess ALL_FUNCS and
        /// FuncNetPro INVALID, so a new wrapper should copy them to match the rest.
        /// </summary>
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.ALL_FUNCS, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.INVALID)]
        public bool Bind(ulong entityID)
        {
            // The bool comes straight from `action`, and `entityID` is not checked here, so even 0
            // is passed on.
            return action.Bind(entityID);
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.ALL_FUNCS, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.INVALID)]
        public void Create()
        {
             // This overload passes no child name, while the one below forwards `childName` as
             // given.
             action.Create();
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.ALL_FUNCS, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.INVALID)]
        public void Create(string childName)
        {
            action.Create(childName);
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.ALL_FUNCS, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.INVALID)]
        public void Destroy()
        {
            action.Destroy();
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.ALL_FUNCS, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.INVALID)]
        public void ChangeModel(LuaTable table)
        {
            // The Lua table is handed over as received and its contents are not read here.
            action.ChangeModel(table);
        }


        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.ALL_FUNCS, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.INVALID)]
        public void ChangeLiquidTopology(string path, int topology)
        {
            // `topology` is a plain int with no range check at this level.
            action.ChangeLiquidTopology(path, topology);
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.ALL_FUNCS, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.INVALID)]
        public void ChangeDoubleSidedBias(string path,float value)
        {
            action.ChangeDoubleSidedBias(path, value);
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.ALL_FUNCS, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.INVALID)]
        public float GetLiquidLevel(string path)
        {
            // The level is whatever `action` reports for `path`.
            return action.GetLiquidLevel(path);
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.ALL_FUNCS, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.INVALID)]
        public float GetLiquidSurfaceYPosition(string path)
        {
            return action.GetLiquidSurfaceYPosition(path);
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.ALL_FUNCS, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.INVALID)]
        public void SetLiquidMaxLevel(string path, float maxLevel)
        {
            action.SetLiquidMaxLevel(path, maxLevel);
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.ALL_FUNCS, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.INVALID)]
        public void SetLiquidRippleStrength(string path, float strength)
        {
            action.SetLiquidRippleStrength(path, strength);
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.ALL_FUNCS, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.INVALID)]
        public void SetLiquidMagnification(float value)
        {
            // Unlike its neighbours, this setter takes no path.
            action.SetLiquidMagnification(value);
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.ALL_FUNCS, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.INVALID)]
        public void SetFlowSolidMiniShowLevel(string path, float value)
        {
            // `value` is forwarded without bounds checks, like every other setter here.
            action.SetFlowSolidMiniShowLevel(path, value);
        }

    }
}
