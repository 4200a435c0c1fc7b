/*
 * Creates light sources and changes their intensity, on state, type, range and spot angle by
 * forwarding each call to a lazily cached ILightSourceCtrlAction. CreateLightSource returns an int
 * ID, and every setter takes an ID as its first argument to choose the source. SetMuitPointsCheck
 * turns a Lua table into a Vector3 array through a reusable list before handing it to the action.
 * No values are checked here.
 */
using System;
using System.Collections.Generic;
using AgentSystem;
using ASETool;
using AgentAttributeInCSharp;
using IxroTix;
using NLua;
namespace AgentSystemExtension
{

    /// <summary>
    /// 光源的控制
    /// </summary>
    class AgentComponent_VLabLightSourceCtrl : AgentComponentBase
    {
        /// <summary>
        /// Reused by SetMuitPointsCheck; each call clears it first, so points from an earlier table
        /// never carry over.
        /// </summary>
        private List<UnityEngine.Vector3> list = new List<UnityEngine.Vector3>();
        private ILightSourceCtrlAction action
        {
            get
            {
                // GetAction runs only while _action is null, so after the first non-null result
                // every method uses that same action.
                if (_action == null)
                {
                    _action = this.GetAction<ILightSourceCtrlAction>();

                }
                return _action;
            }
        }
        private ILightSourceCtrlAction _action = null;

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
        /// 创建光源并且获取光源ID
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READANDWRITE, FuncNetPro = FUNCNETPRO.LOCAL)]
        public int CreateLightSource(string path)
        {
            return action.CreateLightSource(path);
        }
        /// <summary>
        /// 设置光源强度
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READANDWRITE, FuncNetPro = FUNCNETPRO.LOCAL)]
        public void SetLightIntensity(int id, float lightIntensity)
        {
            action.SetLightIntensity(id, lightIntensity);
        }
        /// <summary>
        /// 设置灯光开关
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READANDWRITE, FuncNetPro = FUNCNETPRO.LOCAL)]
        public void SetLightOn(int id, bool isLightOn)
        {
            action.SetLightOn(id, isLightOn);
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
                // Only Vector3 values are kept; for a table of three vectors and one number, three
                // points reach the action.
                if (item is UnityEngine.Vector3 && item != null)
                {
                    list.Add((UnityEngine.Vector3)item);
                }
            }
            // ToArray passes a new array, so later changes to the list do not reach it.
            action.SetMuitPointsCheck(id, list.ToArray());
        }
        /// <summary>
        /// 设置灯光类型,现在表里面传入的是int值
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READANDWRITE, FuncNetPro = FUNCNETPRO.LOCAL)]
        public void SetLightType(int id, int lightType)
        {
            // The type goes to the action as a plain int; this method does not map or check it.
            action.SetLightType(id, lightType);
        }
        /// <summary>
        /// 设置灯光范围
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READANDWRITE, FuncNetPro = FUNCNETPRO.LOCAL)]
        public void SetRange(int id, float range)
        {
            action.SetRange(id, range);
        }
        /// <summary>
        /// 设置聚光灯的照射角度
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READANDWRITE, FuncNetPro = FUNCNETPRO.LOCAL)]
        public void SetSpotAngle(int id, float angle)
        {
            action.SetSpotAngle(id, angle);
        }

    }
}
