/*
 * Lua-facing component for an IDianDuBiaoZhuanPanCtrlAction fetched through GetAction on first
 * use. Bind, Create and Init forward to that action, and two properties read and write its power
 * state.
 */
using AgentAttributeInCSharp;
using AgentSystem;
using ASETool;
using IxroTix;

namespace AgentSystemExtension
{
    class AgentComponent_VLabDianDuBiaoZhuanPanCtrl : AgentComponentBase
    {
        private IDianDuBiaoZhuanPanCtrlAction _action = null;
        private IDianDuBiaoZhuanPanCtrlAction action
        {
            get
            {
                if(_action == null)
                    _action = this.GetAction<IDianDuBiaoZhuanPanCtrlAction>();
                return _action;
            }
        }

        /// <summary>
        /// Unlike the methods, these properties carry no agent attribute. They store nothing here,
        /// so every get and set goes to the action.
        /// </summary>
        public bool IsPowerOn { get { return action.IsPowerOn; } set { action.IsPowerOn = value; } }
        public float Power { get { return action.Power; } set { action.Power = value; } }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.Write)]
        public bool Bind(ulong entityID)
        {
            return action.Bind(entityID);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.Write)]
        public bool Create(string panPath)
        {
            return action.Create(panPath);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.Write)]
        public void Init()
        {
            action.Init();
        }
    }
}
