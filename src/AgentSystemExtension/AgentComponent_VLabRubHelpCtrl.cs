/*
 * Forwards Lua calls to an IRubHelpCtrlAction that is obtained through GetAction on first access
 * and cached. After binding to an entity, scripts pass a start path, an end path and an int
 * container type, all unchanged.
 */
using System;
using ASETool;
using AgentSystem;
using AgentAttributeInCSharp;
using IxroTix;

namespace AgentSystemExtension
{
    class AgentComponent_VLabRubHelpCtrl : AgentComponentBase
    {
        private IRubHelpCtrlAction _action=null;
        private IRubHelpCtrlAction action
        {
            get
            {
                if (_action==null)
                {
                    _action = this.GetAction<IRubHelpCtrlAction>();
                }
                return _action;
            }
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ALLOW)]
        public bool Bind(UInt64 entityID)

        {
            return action.Bind(entityID);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ALLOW)]
        public  void InitPath(string startpath,string endpath)
        {
            action.InitPath(startpath, endpath);
        }
        [AgentAttriInFunction(LuaAccess =LUAACCESSTYPE.ALLOW)]
        public void SetContainerType(int value )
        {
            // The int is not range-checked here, so its accepted values are whatever the action
            // handles.
            action.SetContainerType(value);
        }


    }
}
