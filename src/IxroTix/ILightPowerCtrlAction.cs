using VLabGeneralAbility;
using ASETool;
using UnityEngine;

namespace IxroTix
{
    /// <summary>
    /// 可控光光照度测量组件
    /// </summary>
    public interface ILightPowerCtrlAction : ISRBindEntity
    {
        /// <summary>
        /// 初始化光照度计的路径
        /// </summary>
        /// <param name="path">光照度计的路径</param>
        /// <returns>光照度计ID</returns>
        int CreateLightPower(string path);
        /// <summary>
        /// 设置光照度计检测点
        /// </summary>
        /// <param name="id">光照度ID</param>
        /// <param name="pos">位置</param>
        void SetMuitPointsCheck(int id, Vector3[] pos);
        /// <summary>
        /// 获取光源点光照度
        /// </summary>
        /// <param name="id">光照度ID</param>
        /// <param name="point"></param>
        /// <returns></returns>
        float GetLightsLux(int id, Vector3 point);
        /// <summary>
        /// 获取指定光源点光照度
        /// </summary>
        /// <param name="id">光照度ID</param>
        /// <param name="point"></param>
        /// <param name="lightname"></param>
        /// <returns></returns>
        float GetLightsLuxByName(int id, Vector3 point, string lightname);
    }
}
