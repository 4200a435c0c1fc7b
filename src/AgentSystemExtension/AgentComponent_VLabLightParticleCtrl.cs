/*
 * Controls particle effects for bulbs by forwarding each call to an ILightParticleCtrlAction that
 * is fetched through GetAction and cached in _action. CreateParticle returns an int ID from the
 * action. The color, size and active methods take such an ID as particleID to pick which particle
 * to change.
 */
using System;
using AgentSystem;
using ASETool;
using AgentAttributeInCSharp;
using IxroTix;
namespace AgentSystemExtension
{

    /// <summary>
    /// 灯光特效的控制
    /// </summary>
    class AgentComponent_VLabLightParticleCtrl : AgentComponentBase
    {

        private ILightParticleCtrlAction action
        {
            get
            {
                // The action is looked up only while _action is null; once found, every method
                // reuses it.
                if (_action == null)
                {
                    _action = this.GetAction<ILightParticleCtrlAction>();

                }
                return _action;
            }
        }
        private ILightParticleCtrlAction _action = null;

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
        /// 灯泡颜色控制
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READANDWRITE, FuncNetPro = FUNCNETPRO.LOCAL)]
        public void ChangeParticleColor(int particleID, UnityEngine.Color color)
        {
            action.ChangeParticleColor(particleID, color);
        }
        /// <summary>
        /// 灯泡内部图标大小控制
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READANDWRITE, FuncNetPro = FUNCNETPRO.LOCAL)]
        public void ChangeParticleSize(int particleID,float size)
        {
            action.ChangeParticleSize(particleID,size);
        }
        /// <summary>
        /// 制造灯泡并且获取灯泡ID
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READANDWRITE, FuncNetPro = FUNCNETPRO.LOCAL)]
        public int CreateParticle(string dengPaoPath, string effectPath)
        {
            // The returned ID comes straight from the action for the two paths given; this class
            // does not store or check it.
            return action.CreateParticle(dengPaoPath, effectPath);
        }
        /// <summary>
        /// 设置粒子特效是否可用
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READANDWRITE, FuncNetPro = FUNCNETPRO.LOCAL)]
        public void SetParticleActive(int particleID, bool isActive)
        {
            // Only the ID and flag are passed on; what an unknown ID does is up to the action.
            action.SetParticleActive(particleID, isActive);
        }
    }
}
