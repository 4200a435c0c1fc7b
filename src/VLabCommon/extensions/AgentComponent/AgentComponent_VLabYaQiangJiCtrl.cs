/*
 * Forwards calls to an IYaQiangJiCtrlAction that is looked up on first use and cached.
 * InitYaQiangJi returns an int, and SetPress takes an int id together with a float press value.
 */
using AgentAttributeInCSharp;
using AgentSystem;
using IxroTix;
using ASETool;
using System;
using UnityEngine;

namespace AgentSystemExtension
{
    class AgentComponent_VLabYaQiangJiCtrl : AgentComponentBase
    {
        /// <summary>
        /// This field has no initialiser, but as a reference field it still starts null, so the
        /// getter fetches on first use.
        /// </summary>
        private IYaQiangJiCtrlAction _action;
        private IYaQiangJiCtrlAction action
        {
            get
            {
                // The lookup is retried only while the cache is null.
                if (_action == null)
                {
                    _action = this.GetAction<IYaQiangJiCtrlAction>();
                }
                return _action;
            }
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ONLYFORHOST, FuncNetPro = FUNCNETPRO.EXECONLOCAL)]
        public bool Bind(UInt64 entityID)
        {
            return action.Bind(entityID);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ONLYFORHOST, FuncNetPro = FUNCNETPRO.EXECONLOCAL)]
        public int InitYaQiangJi(string path)
        {
            return action.InitYaQiangJi(path);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ONLYFORHOST, FuncNetPro = FUNCNETPRO.EXECONLOCAL)]
        public void SetPress(int id, float press)
        {
            // Both arguments pass through unchecked.
            action.SetPress(id, press);
        }
    }
}
