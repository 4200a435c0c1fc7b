/*
 * Exposes one light's settings as agent component methods, each forwarding its arguments unchanged
 * to an ILightCtrlAction obtained through GetAction. The action is fetched on first use and cached
 * in _action, so all the methods share the same instance. None of the methods check ranges or
 * values; whatever limits apply are left to the action.
 */
using System;
using AgentSystem;
using ASETool;
using AgentAttributeInCSharp;
using IxroTix;
namespace AgentSystemExtension
{

    /// <summary>
    /// 灯光的控制
    /// </summary>
    class AgentComponent_VLabLightCtrl : AgentComponentBase
    {

        private ILightCtrlAction action
        {
            get
            {
                // GetAction is called only while _action is null, so a null result is not cached
                // and the next access asks again.
                if (_action == null)
                {
                    _action = this.GetAction<ILightCtrlAction>();

                }
                return _action;
            }
        }
        private ILightCtrlAction _action = null;

        /// <summary>
        /// 绑定，一定要有，一定要有，一定要有
        /// </summary>
        /// <param name="entityID"></param>
        /// <returns></returns>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READANDWRITE, FuncNetPro = FUNCNETPRO.LOCAL)]
        public bool Bind(UInt64 entityID)
        {
            // Returns the action's own result of binding to the entity ID; this component keeps no
            // record of it.
            return action.Bind(entityID);
        }
        /// <summary>
        /// 初始化
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READANDWRITE, FuncNetPro = FUNCNETPRO.LOCAL)]
        public void Init(string childPath, int _type, UnityEngine.Color _color, bool status, float _power, float _angle, float _range)
        {
            // All seven values pass through in order, and the light type travels as an int, the
            // same as in SetLightType.
            action.Init(childPath, _type, _color, status, _power,_angle, _range);

        }

        /// <summary>
        /// 改变灯光类型,这个传进来的是int值
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READANDWRITE, FuncNetPro = FUNCNETPRO.LOCAL)]
        public void SetLightType(int type)
        {
            action.SetLightType(type);
        }
        /// <summary>
        /// 改变灯光颜色
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READANDWRITE, FuncNetPro = FUNCNETPRO.LOCAL)]
        public void SetLightColor(UnityEngine.Color input)
        {
            action.SetLightColor(input);
        }
        /// <summary>
        /// 改变灯光状态之用作告诉外部是否开启灯光
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READANDWRITE, FuncNetPro = FUNCNETPRO.LOCAL)]
        public void SetLightEnable(bool value)
        {
            // The flag goes straight to the action; this method keeps no copy of the on or off
            // state.
            action.SetLightEnable(value);
        }
        /// <summary>
        /// 改变灯光照射距离
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READANDWRITE, FuncNetPro = FUNCNETPRO.LOCAL)]
        public void SetLightRange(float value)
        {
            action.SetLightRange(value);
        }
        /// <summary>
        /// 改变灯光强度
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READANDWRITE, FuncNetPro = FUNCNETPRO.LOCAL)]
        public void SetLightPower(float value)
        {
            action.SetLightPower(value);
        }
        /// <summary>
        /// 改变灯光角度
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READANDWRITE, FuncNetPro = FUNCNETPRO.LOCAL)]
        public void SetLightAngle(float value)
        {
            action.SetLightAngle(value);
        }

    }
}
