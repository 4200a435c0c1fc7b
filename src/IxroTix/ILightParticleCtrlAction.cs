using VLabGeneralAbility;
using ASETool;
using UnityEngine;

namespace IxroTix
{
    /// <summary>
    /// 发光模拟器
    /// </summary>
    public interface ILightParticleCtrlAction : ISRBindEntity
    {
        /// <summary>
        /// 生成模拟器
        /// </summary>
        /// <param name="dengPaoPath">灯泡路径</param>
        /// <param name="effectPath">特效路径</param>
        /// <returns></returns>
        int CreateParticle(string dengPaoPath, string effectPath);
        /// <summary>
        /// 改变光特效的粒子颜色
        /// </summary>
        /// <param name="dengPaoPath">灯泡路径</param>
        /// <param name="color">颜色</param>
        void ChangeParticleColor(int particleID, Color color);
        /// <summary>
        /// 改变光特效粒子的大小
        /// </summary>
        /// <param name="dengPaoPath">灯泡路径</param>
        /// <param name="size">大小</param>
        void ChangeParticleSize(int particleID, float size);
        /// <summary>
        /// 光特效的打开与关闭
        /// </summary>
        /// <param name="dengPaoPath">灯泡路径</param>
        /// <param name="isActive">布尔值</param>
        void SetParticleActive(int particleID, bool isActive);
    }
}
