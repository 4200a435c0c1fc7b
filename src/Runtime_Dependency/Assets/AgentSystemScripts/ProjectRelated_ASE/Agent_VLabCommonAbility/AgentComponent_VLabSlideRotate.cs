/*
 * Holds one ISlideRotateAction, fetched through GetAction on first access and then cached. Its
 * single Init passes a path and an int axis type to that action and returns the action's bool
 * result unchanged.
 */
using UnityEngine;
using AgentAttributeInCSharp;
using ASETool;
using AgentSystem;
using IxroTix;

namespace AgentSystemExtension
{
    internal class AgentComponent_VLabSlideRotate : AgentComponentBase
    {
        /// <summary>
        /// Has no initializer, but as a reference field it still starts null, so the lazy lookup
        /// below runs on first access.
        /// </summary>
        ISlideRotateAction _action;

        ISlideRotateAction action
        {
            get
            {
                if (_action == null)
                {
                    _action = this.GetAction<ISlideRotateAction>();
                }
                return _action;
            }
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.CAN, FuncNetPro = FUNCNETPRO.CAN)]
        public bool Init(string path, int axisType)
        {
            return action.Init(path, axisType);
        }

    }
}
