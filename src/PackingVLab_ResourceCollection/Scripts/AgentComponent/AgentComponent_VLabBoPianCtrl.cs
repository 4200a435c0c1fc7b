/*
 * Exposes Bind, Create and PaillonsRotateV2 to Lua by forwarding each call unchanged to an
 * IBoPianAction, which is resolved from the agent on first access and then reused. Create returns
 * an int, and PaillonsRotateV2 takes an int id plus an angle. The wrapper neither checks nor
 * stores these ids.
 */
using AgentAttributeInCSharp;
using AgentSystem;
using ASETool;
using IxroTix;

namespace AgentSystemExtension
{
    class AgentComponent_VLabBoPianCtrl : AgentComponentBase
    {
        private IBoPianAction _action = null;

        private IBoPianAction action
        {
            get
            {
                if (_action == null)
                {
                    _action = this.GetAction<IBoPianAction>();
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
        public int Create(string path)
        {
            return action.Create(path);
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.NONE, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void PaillonsRotateV2(int id, float RotateAngle)
        {
            action.PaillonsRotateV2(id, RotateAngle);
        }
    }
}
