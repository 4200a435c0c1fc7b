/*
 * Exposes angle-assist drawing to Lua through an IxroTix.IAngleAssistCtrlAction that is fetched
 * lazily and cached, with every method forwarding its arguments unchanged. InitSetting takes a
 * path and a type and returns an int. The remaining calls take an angleID as their first argument
 * and pass it straight through to the action.
 */
using AgentAttributeInCSharp;
using AgentSystem;
using ASETool;
using UnityEngine;

namespace AgentSystemExtension
{
    internal class AgentComponent_VLabAngleAssistCtrl : AgentComponentBase
    {
        /// <summary>
        /// Cached action; it stays null until the property is first read.
        /// </summary>
        IxroTix.IAngleAssistCtrlAction _action = null;
        IxroTix.IAngleAssistCtrlAction action
        {
            get
            {
                // Fetched once and reused; a null result is fetched again on the next access.
                if (_action == null)
                {
                    _action = ASETool.AgentComponnetBaseExtension.GetAction<IxroTix.IAngleAssistCtrlAction>(this);
                }
                return _action;
            }
        }
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public bool Bind(ulong entityID)
        {
            return action.Bind(entityID);
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public int InitSetting(string path, int type)
        {
            return action.InitSetting(path, type);
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void SetLineType(int angleID, int linetype)
        {
            action.SetLineType(angleID, linetype);
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void DrawAngle(int angleID, Vector3 point, Vector3 startpoint, Vector3 endpoint, bool angle)
        {
            // All three Vector3 arguments and the angle flag pass through untouched; this
            // component does no geometry itself.
            action.DrawAngle(angleID, point, startpoint, endpoint, angle);
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void SetUIStatus(int angleID, bool value)
        {
            action.SetUIStatus(angleID, value);
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void SetLineStatus(int angleID, bool startLine, bool endLine, bool angle)
        {
            action.SetLineStatus(angleID, startLine, endLine, angle);
        }
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void SetLineWidth(int angleID, float value)
        {
            action.SetLineWidth(angleID, value);
        }
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void SetAngleText(int angleID, string text, float fontSize, Color _color)
        {
            // The colour arrives from the Lua side as a UnityEngine.Color and is forwarded along
            // with the text and font size.
            action.SetAngleText(angleID, text, fontSize, _color);
        }
    }
}
