/*
 * Adapts liquid and smoke data by forwarding to an ILiquidDataAdaptationAction that is fetched on
 * first use and cached. LiquidAdaptation and SmokeAdaptation take the same three arguments, a
 * path, a chemical name and nongDu, and differ only in which action method they call.
 */
using System;
using AgentSystem;
using ASETool;
using AgentAttributeInCSharp;
using IxroTix;
namespace AgentSystemExtension
{

    /// <summary>
    /// 液体或者烟雾适配器Master
    /// </summary>
    class AgentComponent_VLabLiquidDataAdaptation : AgentComponentBase
    {
            private ILiquidDataAdaptationAction action
            {
                get
                {
                    // The lookup repeats on each access while _action is still null, and stops
                    // once an action is cached.
                    if (_action == null)
                    {
                        _action = this.GetAction<ILiquidDataAdaptationAction>();

                    }
                    return _action;
                }
            }
            private ILiquidDataAdaptationAction _action = null;
            /// <summary>
            /// 绑定，一定要有，一定要有，一定要有
            /// </summary>
            /// <param name="entityID"></param>
            /// <returns></returns>
            [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READANDWRITE, FuncNetPro = FUNCNETPRO.LOCAL)]
            public bool Bind(UInt64 entityID)
            {
                return action.Bind(entityID);
            }
            /// <summary>
            /// 液体数据适配
            /// </summary>
            [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READANDWRITE, FuncNetPro = FUNCNETPRO.LOCAL)]
            public void LiquidAdaptation(string liquidpath,string chemicalsName,float nongDu)
            {
            action.LiquidAdaptation(liquidpath,chemicalsName,nongDu);
            }
        /// <summary>
        /// 烟雾数据适配
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READANDWRITE, FuncNetPro = FUNCNETPRO.LOCAL)]
        public void SmokeAdaptation(string liquidpath, string chemicalsName, float nongDu)
        {
            // The path parameter keeps the name liquidpath here too; it is passed to the action's
            // smoke method unchanged.
            action.SmokeAdaptation(liquidpath, chemicalsName, nongDu);
        }
    }


}
