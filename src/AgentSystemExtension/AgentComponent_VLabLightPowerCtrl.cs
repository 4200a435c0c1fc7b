/*
 * Creates bulbs and measures light at points by forwarding calls to a lazily cached
 * ILightPowerCtrlAction. CreateLightPower returns an int ID, and the check-point and lux methods
 * take that ID as their first argument. SetMuitPointsCheck turns a Lua table into a Vector3 array
 * before passing it on, using a list field that is reused between calls.
 */
using System;
using System.Collections.Generic;
using AgentSystem;
using ASETool;
using AgentAttributeInCSharp;
using IxroTix;
using NLua;
using UnityEngine;
namespace AgentSystemExtension
{

    /// <summary>
    /// 坐标系中的灯泡控制
    /// </summary>
    class AgentComponent_VLabLightPowerCtrl : AgentComponentBase
    {

        private ILightPowerCtrlAction action
        {
            get
            {
                if (_action == null)
                {
                    _action = this.GetAction<ILightPowerCtrlAction>();

                }
                return _action;
            }
        }
        private ILightPowerCtrlAction _action = null;
        /// <summary>
        /// Scratch buffer shared by SetMuitPointsCheck calls; it is cleared at the start of each
        /// call, so it holds only the points from the latest table.
        /// </summary>
        private List<UnityEngine.Vector3> list = new List<UnityEngine.Vector3>();
        /// <summary>
        /// 绑定，一定要有，一定要有，一定要有
        /// </summary>
        /// <param name="entityID"></param>
        /// <returns></returns>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READANDWRITE, FuncNetPro = FUNCNETPRO.LOCAL)]
        public bool Bind(UInt64 entityID)
        {
            return action.Bind(entityID);
        }
        /// <summary>
        /// 创建灯泡并且获取灯泡ID
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READANDWRITE, FuncNetPro = FUNCNETPRO.LOCAL)]
        public int CreateLightPower(string path)
        {
            return action.CreateLightPower(path);
        }
        /// <summary>
        /// 设置检测点
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READANDWRITE, FuncNetPro = FUNCNETPRO.LOCAL)]
        public void SetMuitPointsCheck(int id, NLua.LuaTable table)
        {
            list.Clear();
            foreach (var item in table.Values)
            {
                // Entries that are not Vector3 are skipped without error; a table holding two
                // vectors and one string yields a two-element array.
                if (item is UnityEngine.Vector3 && item!=null)
                {
                    list.Add((UnityEngine.Vector3)item);
                }
            }
            // ToArray copies the points, so clearing the list on the next call does not change the
            // array already handed to the action.
            action.SetMuitPointsCheck(id, list.ToArray());
        }
        /// <summary>
        /// 射线检测光强
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READANDWRITE, FuncNetPro = FUNCNETPRO.LOCAL)]
        public float GetLightsLux(int id, UnityEngine.Vector3 point)
        {
            return action.GetLightsLux(id, point);
        }
        /// <summary>
        /// 射线检测光强(可选择灯泡的名称)
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READANDWRITE, FuncNetPro = FUNCNETPRO.LOCAL)]
        public float GetLightsLuxByName(int id, UnityEngine.Vector3 point,string lightname)
        {
            return action.GetLightsLuxByName(id, point,lightname);
        }


    }
}
