/*
 * Forwards text calls to an ITextMeshProAction, obtained lazily through GetAction and cached.
 * Creat returns an int, and every setter takes an int textID as its first argument. That id type
 * ties creation to the later color, size, position, rotation and text calls. No method checks the
 * id or keeps any record of the texts created.
 */
using UnityEngine;
using AgentAttributeInCSharp;
using ASETool;
using AgentSystem;
using IxroTix;

namespace AgentSystemExtension
{
    internal class AgentComponent_VLabTextMeshProCtrl : AgentComponentBase
    {
        ITextMeshProAction _action = null;

        ITextMeshProAction action
        {
            get
            {
                if (_action == null)
                {
                    _action = this.GetAction<ITextMeshProAction>();
                }
                return _action;
            }
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.CAN, FuncNetPro = FUNCNETPRO.CAN)]
        public bool Bind(ulong entityID)
        {
            return action.Bind(entityID);
        }

        /// <summary>
        /// Returns the action's int result unchanged.
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.CAN, FuncNetPro = FUNCNETPRO.CAN)]
        public int Creat(string TextPath)
        {
            return action.Creat(TextPath);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.CAN, FuncNetPro = FUNCNETPRO.CAN)]
        public void SetFontColor(int textID, Color color)
        {
            action.SetFontColor(textID, color);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.CAN, FuncNetPro = FUNCNETPRO.CAN)]
        public void SetFontSize(int textID, float fontSize)
        {
            action.SetFontSize(textID, fontSize);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.CAN, FuncNetPro = FUNCNETPRO.CAN)]
        public void SetPosition(int textID, Vector3 pos)
        {
            action.SetPosition(textID, pos);
        }
        /// <summary>
        /// The rotation arrives as four separate floats in x, y, z, w order. They are passed on in
        /// that same order and are not built into a Quaternion here.
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.CAN, FuncNetPro = FUNCNETPRO.CAN)]
        public void SetRotation(int textID, float x, float y, float z, float w)
        {
            action.SetRotation(textID, x, y, z, w);
        }
        /// <summary>
        /// Takes the orientation as one Vector3 of Euler angles instead of the four components used
        /// by SetRotation.
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.CAN, FuncNetPro = FUNCNETPRO.CAN)]
        public void SetEulerAngles(int textID, Vector3 euler)
        {
            action.SetEulerAngles(textID, euler);
        }
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.CAN, FuncNetPro = FUNCNETPRO.CAN)]
        public void SetText(int textID, string text)
        {
            action.SetText(textID, text);
        }
    }
}
