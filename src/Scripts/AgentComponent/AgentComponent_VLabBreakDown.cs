/*
 * Exposes break and recover controls to Lua through an IBreakDownAction fetched lazily from the
 * agent. There are two sets of calls: InitBreakDown, Break and Recover act without an id, while
 * SubInitBreakDown returns an int and SubBreak and SubRecover each take an int breakid. Every
 * method either returns the action's result or nothing, and the wrapper keeps no state beyond the
 * cached action.
 */
using AgentAttributeInCSharp;
using AgentSystem;
using ASETool;
using IxroTix;

namespace AgentSystemExtension
{
    public class AgentComponent_VLabBreakDown : AgentComponentBase
    {


        private IBreakDownAction _action;

        /// <summary>
        /// If GetAction returns null, the next access tries the lookup again, since only a non-null
        /// result is cached.
        /// </summary>
        private IBreakDownAction action
        {
            get
            {
                if (_action == null)
                {
                    _action = this.GetAction<IBreakDownAction>();
                }
                return _action;
            }
        }

        /// <summary>
        /// Unlike Bind in the other components, this one returns void, so Lua callers get no
        /// success flag from it.
        /// </summary>
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.NONE, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void Bind(ulong entityId)
        {
            action.Bind(entityId);
        }

        /// <summary>
        /// Takes the delay before the path, the opposite order from many path-first calls
        /// elsewhere, and forwards both unchanged.
        /// </summary>
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.NONE, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void InitBreakDown(float delayTime, string path)
        {
            action.InitBreakDown(delayTime, path);
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.NONE, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void Break()
        {
            action.Break();
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.NONE, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void Recover()
        {
            action.Recover();
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.NONE, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public int SubInitBreakDown(float delayTime,string path)
        {
            return action.SubInitBreakDown(delayTime, path);
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.NONE, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void SubBreak(int breakid)
        {
            action.SubBreak(breakid);
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.NONE, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void SubRecover(int breakid)
        {
            action.SubRecover(breakid);
        }
    }
}
