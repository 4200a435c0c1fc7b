/*
 * Exposes path track drawing to the agent system by forwarding each call to a cached
 * IxroTix.IPathTrackCtrlAction. Apart from Bind and InitPath, no method takes an identifier, so
 * each acts on whatever state the action holds.
 */
using AgentAttributeInCSharp;
using UnityEngine;

namespace AgentSystemExtension
{
    class AgentComponent_VLabPathTrackCtrl : AgentSystem.AgentComponentBase
    {
        IxroTix.IPathTrackCtrlAction _action = null;
        /// <summary>
        /// Looked up once through GetAction and kept when non-null; a null lookup is repeated on
        /// the next access.
        /// </summary>
        IxroTix.IPathTrackCtrlAction action
        {
            get
            {
                if (_action == null)
                    _action = ASETool.AgentComponnetBaseExtension.GetAction<IxroTix.IPathTrackCtrlAction>(this);
                return _action;
            }
        }
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.SIMULATION)]
        public bool Bind(ulong entityID)
        {
            return action.Bind(entityID);
        }

        /// <summary>
        /// Both path strings are forwarded unchanged and in the order given.
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.SIMULATION)]
        public void InitPath(string path,string clonePath)
        {
            action.InitPath(path,clonePath);
        }

        /// <summary>
        /// Start, stop and clean take no arguments. No order among them, or relative to InitPath,
        /// is checked here.
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.SIMULATION)]
        public void StartDrawTrack()
        {
            action.StartDrawTrack();
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.SIMULATION)]
        public void StopDrawTrack()
        {
            action.StopDrawTrack();
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.SIMULATION)]
        public void CleanTrack()
        {
            action.CleanTrack();
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.SIMULATION)]
        public void SetCurrentActive()
        {
            action.SetCurrentActive();
        }
        
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.SIMULATION)]
        public void SetLineWidth(float value)
        {
            action.SetLineWidth(value);
        }

    }
}
