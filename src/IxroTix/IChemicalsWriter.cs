using UnityEngine;

namespace IxroTix
{
    /// <summary>
    /// Chemicals数据写入接口
    /// </summary>
    public interface IChemicalsDataBaseWriter
    {
        /// <summary>
        ///  根据化学试剂名写入液体数据
        /// </summary>
        /// <param name="chemicalsName"></param>
        void WriteChemicalsLiquidData(ChemicalFlowData flowData, string ResID);

        /// <summary>
        /// 根据化学试剂名写入烟雾数据
        /// </summary>
        /// <param name="chemicalsName"></param>
        void WriteChemicalsSmokeData(ChemicalFlowData flowData, string ResID);

        /// <summary>
        /// 根据化学试剂名写入可流动固体数据
        /// </summary>
        /// <param name="chemicalsName"></param>
        void WriteChemicalsFlowSolidData(ChemicalFlowData flowData, string ResID);

        /// <summary>
        /// 根据化学试剂名写入固体数据
        /// </summary>
        /// <param name="chemicalsName"></param>
        /// <returns></returns>
        void WriteChemicalsSolidData(ChemicalSolidData flowData, string ResID);
    }
}
