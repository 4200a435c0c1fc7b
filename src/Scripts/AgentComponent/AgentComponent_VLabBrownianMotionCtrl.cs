/*
 * Starts and removes Brownian-motion effects from Lua by forwarding to an IBrownianMotionAction,
 * which is fetched from the agent on first use and cached. InitBrownianMotion takes three paths
 * and returns an int, and RemoveBrownMotion takes an int id. Bind forwards the entity id and
 * returns the action's bool.
 */
using AgentAttributeInCSharp;
using AgentSystem;
using ASETool;
using IxroTix;

namespace AgentSystemExtension
{
    class AgentComponent_VLabBrownianMotionCtrl : AgentComponentBase
    {
        private IBrownianMotionAction _action = null;

        private IBrownianMotionAction action
        {
            get
            {
                if (_action == null)
                {
                    _action = this.GetAction<IBrownianMotionAction>();
                }
                return _action;
            }
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.NONE, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public bool Bind(ulong entityID)
        {
            return action.Bind(entityID);
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.NONE, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public int InitBrownianMotion(string path, string brownianpath, string linepath)
        {
            return action.InitBrownianMotion(path, brownianpath, linepath);
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.NONE, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void RemoveBrownMotion(int id)
        {
            action.RemoveBrownMotion(id);
        }
    }
}
