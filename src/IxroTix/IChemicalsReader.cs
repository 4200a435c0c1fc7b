using UnityEngine;

namespace IxroTix
{
    /// <summary>
    /// Chemicals数据读取接口
    /// </summary>
    public interface IChemicalsDataBaseReader
    {
        /// <summary>
        /// 根据化学试剂名获取液体数据
        /// </summary>
        /// <param name="chemicalsName"></param>
        ChemicalFlowData[] GetLiquidData(string chemicalsName);

        /// <summary>
        ///  根据化学试剂名获取PH值液体数据
        /// </summary>
        /// <param name="chemicalsName"></param>
        ChemicalFlowData[] GetLiquidPHValueData(string chemicalsName);

        /// <summary>
        /// 根据化学试剂名获取烟雾数据
        /// </summary>
        /// <param name="chemicalsName"></param>
        ChemicalFlowData[] GetSmokeData(string chemicalsName);

        /// <summary>
        /// 根据化学试剂名获取可流动固体数据
        /// </summary>
        /// <param name="chemicalsName"></param>
        ChemicalFlowData[] GetFlowSolidData(string chemicalsName);

        /// <summary>
        /// 根据化学试剂名获取固体数据
        /// </summary>
        /// <param name="chemicalsName"></param>
        /// <returns></returns>
        ChemicalSolidData[] GetSolidData(string chemicalsName);
    }
}
