/*
 * Exposes an IConvexLensAction to Lua through forwarding methods and a lazily fetched, cached
 * action. Init takes a type and five path strings. Lua then calls OnFocusLengthChanged with a
 * float and OnPositionChanged with no arguments to notify the action. No callbacks go back to Lua.
 */
using AgentAttributeInCSharp;
using AgentSystem;
using ASETool;
using IxroTix;
using Autofac.Core;
using NLua;
namespace AgentSystemExtension
{
    class AgentComponent_VLabConvexLens : AgentComponentBase
    {
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.ALL_FUNCS, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.INVALID)]
        public bool Bind(ulong entityID)
        {
            return action.Bind(entityID);
        }
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.ALL_FUNCS, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.INVALID)]
        public void Init(int type, string path, string front, string back, string target, string screen)
        {
             action.Init(type, path, front, back, target,screen);
        }
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.ALL_FUNCS, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.INVALID)]
        public void OnFocusLengthChanged(float s)
        {
            action.OnFocusLengthChanged(s);
        }
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.ALL_FUNCS, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.INVALID)]
        public void OnPositionChanged()
        {
            // Carries no data, so whatever position the action needs, it must read itself.
            action.OnPositionChanged();
        }
        private IConvexLensAction _action = null;

        private IConvexLensAction action
        {
            get
            {// 面向接口编程，避免太直接依赖于具体实现
                // Fetched on first use, and fetched again on each access while GetAction returns
                // null.
                if (_action == null)
                {
                    _action = this.GetAction<IConvexLensAction>();
                }
                return _action;
            }
        }

    }
}
