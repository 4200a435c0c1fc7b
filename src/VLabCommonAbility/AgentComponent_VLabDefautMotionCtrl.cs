/*
 * Lua-facing component that forwards binding, setup and removal of default motion to an
 * IDefautMotionAction looked up through GetAction on first use.
 */
using AgentSystem;
using AgentAttributeInCSharp;
using NLua;
using ASETool;
using IxroTix;

namespace AgentSystemExtension
{
    class AgentComponent_VLabDefautMotionCtrl : AgentComponentBase
    {
        private IDefautMotionAction _action = null;
        private IDefautMotionAction action
        {
            get
            {
                if(_action == null)
                    _action = this.GetAction<IDefautMotionAction>();
                return _action;
            }
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.Write)]
        public bool Bind(ulong entityID)
        {
            return action.Bind(entityID);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.Write)]
        public int InitMicroscopeDefautMotion(string path, string brownianpath, string linepath)
        {
            return action.InitMicroscopeDefautMotion(path, brownianpath, linepath);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.Write)]
        public void RemoveDefautMotion(int id)
        {
            action.RemoveDefautMotion(id);
        }
    }
}
