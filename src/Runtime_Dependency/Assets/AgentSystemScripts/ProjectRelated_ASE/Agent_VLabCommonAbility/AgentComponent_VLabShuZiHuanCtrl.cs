/*
 * Wraps an IShuZiHuanCtrlAction that is fetched lazily through GetAction and then cached. It
 * exposes three read-write properties and three attributed methods, all of which forward to that
 * action. The properties hold no value of their own: each get and set reads or writes the action
 * directly, so a read always reflects the action's current state.
 */
using AgentAttributeInCSharp;
using ASETool;
using AgentSystem;
using IxroTix;
using UnityEngine;

namespace AgentSystemExtension
{
    public class AgentComponent_VLabShuZiHuanCtrl : AgentComponentBase
    {
        IShuZiHuanCtrlAction _action = null;
        IShuZiHuanCtrlAction action
        {
            get
            {
                if (_action == null)
                {
                    _action = this.GetAction<IShuZiHuanCtrlAction>();
                }
                return _action;
            }
        }

        /// <summary>
        /// Unlike the methods below, these properties carry no AgentAttriInFunction attribute.
        /// </summary>
        public bool IsPowerOn
        {
            get {
                return action.IsPowerOn;
            }
            set {
                action.IsPowerOn = value;
            }
        }
        public int Num
        {
            get {
                return action.Num;
            }
            set {
                action.Num = value;
            }
        }
        public float Power
        {
            get
            {
                return action.Power;
            }
            set
            {
                action.Power = value;
            }
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.CAN, FuncNetPro = FUNCNETPRO.CAN)]
        public bool Bind(ulong entityID)
        {
            return action.Bind(entityID);
        }
        /// <summary>
        /// Returns the action's int result unchanged. Init below takes an int id of the same type.
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.CAN, FuncNetPro = FUNCNETPRO.CAN)]
        public int Create(string shuZiHuanPath)
        {
            return action.Create(shuZiHuanPath);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.CAN, FuncNetPro = FUNCNETPRO.CAN)]
        public void Init(int shuZiHuanID)
        {
            action.Init(shuZiHuanID);
        }
    }
}
