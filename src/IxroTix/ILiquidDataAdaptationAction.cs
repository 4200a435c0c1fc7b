using VLabGeneralAbility;
using ASETool;
using UnityEngine;

namespace IxroTix
{
    /// <summary>
    /// 通用流体接口
    /// </summary>
    public interface ILiquidDataAdaptationAction : ISRBindEntity
    {
        /// <summary>
        /// 液体改变
        /// </summary>
        /// <param name="liquidpath"></param>
        /// <param name="chemicalsName"></param>
        /// <param name="nongDu"></param>
        void LiquidAdaptation(string liquidpath,string chemicalsName,float nongDu);

        /// <summary>
        /// 气体改变数据
        /// </summary>
        /// <param name="liquidpath"></param>
        /// <param name="chemicalsName"></param>
        /// <param name="nongDu"></param>
        void SmokeAdaptation(string liquidpath, string chemicalsName, float nongDu);
    }
}
