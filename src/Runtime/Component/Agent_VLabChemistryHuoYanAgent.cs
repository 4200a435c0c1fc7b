/*
 * Gives Lua scripts fire effects through the action member inherited from
 * AgentComponent_VLabBase<IChemicalHuoYanAction>. The class keeps no state of its own. CreateFire
 * returns an int. DestroyFire, DeletcPhenomenonProcessor, ModifyFireScale and ModifyFirePrefab
 * each take an int id and pass it on unchecked. HasFire returns the action's answer. Every method
 * passes its arguments as given and returns whatever the action returns.
 */
using IxroTix;
using ASEVLabMessageUnity;
using AgentAttributeInCSharp;
using AgentSystem;

namespace AgentSystemExtension
{
    internal class AgentComponent_VLabChemicalHuoYanAgent : AgentComponent_VLabBase<IChemicalHuoYanAction>
    {
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.WHOLELUAREADABLE, FuncNetPro =
            AgentAttributeInCSharp.FUNCNETPRO.CLIENTMASTER)]
        public bool Bind(ulong entityID)
        {
            return action.Bind(entityID);
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.WHOLELUAREADABLE, FuncNetPro =
            AgentAttributeInCSharp.FUNCNETPRO.CLIENTMASTER)]
        public int CreateFire(string path,int type)
        {
            // The int handed back to Lua comes straight from the action. This wrapper keeps no
            // record of it, so the Lua side must hold the value if it wants to use it later.
            return action.CreateFire(path,type);
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.WHOLELUAREADABLE, FuncNetPro =
            AgentAttributeInCSharp.FUNCNETPRO.CLIENTMASTER)]
        public void DestroyFire(int id)
        {
            // The id goes to the action as given. A value that CreateFire never returned is not
            // caught here.
            action.DestroyFire(id);
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.WHOLELUAREADABLE, FuncNetPro =
            AgentAttributeInCSharp.FUNCNETPRO.CLIENTMASTER)]
        public void DeletcPhenomenonProcessor(int id)
        {
            // This is a separate forwarded call from DestroyFire. Neither wrapper invokes the
            // other.
            action.DeletcPhenomenonProcessor(id);
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.WHOLELUAREADABLE, FuncNetPro =
            AgentAttributeInCSharp.FUNCNETPRO.CLIENTMASTER)]
        public void ModifyFireScale(int id, float value)
        {
            // The scale value is passed unchanged. Zero or negative values are not screened here.
            action.ModifyFireScale(id,value);
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.WHOLELUAREADABLE, FuncNetPro =
            AgentAttributeInCSharp.FUNCNETPRO.CLIENTMASTER)]
        public void ModifyFirePrefab(int id, string value)
        {
            action.ModifyFirePrefab(id, value);
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.WHOLELUAREADABLE, FuncNetPro =
            AgentAttributeInCSharp.FUNCNETPRO.CLIENTMASTER)]
        public bool HasFire()
        {
           // The answer comes from the action each time. Nothing is cached, so repeated calls can
           // differ as fires are created or destroyed.
           return action.HasFire();
        }
    }
}
