/*
 * Exposes an interference-control action to Lua scripts. Each public method forwards its arguments
 * unchanged to an IInterferenceCtrlAction fetched from the agent on first use and returns the
 * action's result. No argument is checked here, so any rules for ids, modes and distances are the
 * action's. InitInterference returns an int, and every setter after it takes an interferenceid as
 * its first argument.
 */
using AgentSystem;
using ASETool;
using IxroTix;
using LitJson;
using NLua;
using UnityEngine;

namespace AgentSystemExtension
{
    internal class AgentComponent_VLabInterenceCtrl : AgentComponentBase
    {
        /// <summary>
        /// Cached action. The property below fills it on first access and repeats the lookup while
        /// it stays null.
        /// </summary>
        private IInterferenceCtrlAction _action;
        private IInterferenceCtrlAction action
        {
            get
            {
                if (_action == null)
                {
                    _action = this.GetAction<IInterferenceCtrlAction>();
                }
                return _action;
            }
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.GET, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.NULL)]
        public bool Bind(ulong entityID)
        {
            // The bool result comes from the action unchanged.
            return action.Bind(entityID);
        }
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.GET, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.NULL)]
        public int InitInterference(string path, int mode, float maxdistance, bool isupdate)
        {
            // The four arguments go through in order: path, mode, maximum distance and the update
            // flag. The int result is returned as is.
            return action.InitInterference(path, mode,maxdistance, isupdate);
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.GET, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.NULL)]
        public void SetInterferenceColor(int interferenceid,Color color)
        {
             // The Unity Color reaches the action as given, with no clamping of its channels here.
             action.SetInterferenceColor(interferenceid, color);
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.GET, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.NULL)]
        public void SetInterferenceRate(int interferenceid, int color)
        {
            // The second argument is named color but is an int, and it is forwarded as the rate
            // value.
            action.SetInterferenceRate(interferenceid, color);
        }
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.GET, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.NULL)]
        public void SetInterferenceShowMode(int interferenceid, int mode)
        {
            // The show mode and the mode set by SetInterferenceMode go to separate action methods,
            // each with its own int code.
            action.SetInterferenceShowMode(interferenceid, mode);
        }
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.GET, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.NULL)]
        public void SetFarOffect(int interferenceid, float offect)
        {
            // The float offect is forwarded with no range check in this wrapper.
            action.SetFarOffect(interferenceid, offect);
        }
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.GET, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.NULL)]
        public void SetInterferenceMode(int interferenceid,int mode)
        {
            // The mode is an int code passed through without validation.
            action.SetInterferenceMode(interferenceid, mode);
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.GET, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.NULL)]
        public void SetInterferenceStrength(int interferenceid, float strength)
        {
            // The strength is a float forwarded unchanged.
            action.SetInterferenceStrength(interferenceid, strength);
        }
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.GET, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.NULL)]
        public void SetProjectorSwitch(int interferenceid, bool isOpen)
        {
            // isOpen switches the projector of the given interference id.
            action.SetProjectorSwitch(interferenceid, isOpen);
        }
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.GET, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.NULL)]
        public void SetProjectorSize(int interferenceid,float size)
        {
            // The size is a float forwarded unchanged.
            action.SetProjectorSize(interferenceid, size);
        }
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.GET, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.NULL)]
        public void SetInterferenceOffect(int interferenceid, float offect)
        {
            // This is distinct from SetFarOffect: both take a float offset, but they call
            // different action methods.
            action.SetInterferenceOffect(interferenceid, offect);
        }
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.GET, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.NULL)]
        public void UpdateProjectorDirection(int interferenceid)
        {
            // Only the id is passed, so any direction data is worked out inside the action.
            action.UpdateProjectorDirection(interferenceid);
        }
    }

}
