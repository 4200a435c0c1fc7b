/*
 * Delegates water interference control calls to an IWaterInterfereCtrlAction that is found on
 * first use and cached. InitWater passes eight strings through by position, so their order must
 * match the action's parameters. SetStatus sets four flags in one call, and SetHzValue passes a
 * single float.
 */
using AgentAttributeInCSharp;
using AgentSystem;
using IxroTix;
using ASETool;
using System;
using UnityEngine;

namespace AgentSystemExtension
{
    class AgentComponent_VLabWaterInterfereCtrl : AgentComponentBase
    {
        /// <summary>
        /// Null until the getter below resolves it.
        /// </summary>
        private IWaterInterfereCtrlAction _action = null;

        private IWaterInterfereCtrlAction action
        {
            get
            {
                // The lookup runs only while the cache is null, so after one success the same
                // action is reused.
                if (_action == null)
                {
                    _action = this.GetAction<IWaterInterfereCtrlAction>();
                }
                return _action;
            }
        }
       
        /// <summary>
        /// 绑定角色，绑定时需使用角色的entityID，如果方法返回值为false则说明绑定失败
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ONLYFORHOST, FuncNetPro = FUNCNETPRO.EXECONLOCAL)]
        public bool Bind(UInt64 entityID)
        {
            return action.Bind(entityID);
        }

        /// <summary>
        /// 初始化
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ONLYFORHOST, FuncNetPro = FUNCNETPRO.EXECONLOCAL)]
        public void InitWater(string path, string nameL, string nameR,string Water_YS,string nameM,string mainCamera,string layer1,string layer2)
        {
            // The strings are not checked here; a null or empty value reaches the action as given.
            action.InitWater(path, nameL, nameR, Water_YS,nameM,mainCamera, layer1, layer2);
        }

        /// <summary>
        /// 主电源，左球，右球，演示
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ONLYFORHOST, FuncNetPro = FUNCNETPRO.EXECONLOCAL)]
        public void SetStatus(bool power, bool Lball, bool Rball, bool yanshe)
        {
            // The four flags are always sent together, so callers must supply a value for each one
            // every time.
            action.SetStatus(power, Lball,Rball, yanshe);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ONLYFORHOST, FuncNetPro = FUNCNETPRO.EXECONLOCAL)]
        public void SetHzValue(float value)
        {
            action.SetHzValue(value);
        }
    }
}
