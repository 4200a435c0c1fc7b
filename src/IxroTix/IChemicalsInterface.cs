using ASETool;
using System.Collections.Generic;

namespace IxroTix
{
    /// <summary>
    /// Chemicals操作接口
    /// </summary>
    public interface IChemicalsCtrl : ISRBindEntity
    {
        /// <summary>
        /// 创建Liquid实例
        /// </summary>
        /// <param name="goPath"></param>
        /// <returns></returns>
        int CreateLiquid(string goPath, int containerType);

        /// <summary>
        /// 销毁Liquid实例
        /// </summary>
        /// <param name="id"></param>
        void DestroyLiquid(int id);

        /// <summary>
        /// 设置液体高度（每个物体的各自设置）
        /// </summary>
        /// <param name="id"></param>
        /// <param name="level"></param>
        void SetLiquidLevel(int id, float level);

        /// <summary>
        /// 设置液体内容
        /// </summary>
        /// <param name="id"></param>
        /// <param name="content"></param>
        void SetLiquidContent(int id, Dictionary<string, float> content);

        /// <summary>
        /// 创建Smoke实例
        /// </summary>
        /// <param name="goPath"></param>
        /// <returns></returns>
        int CreateSmoke(string goPath, int containerType);

        /// <summary>
        /// 销毁Smoke实例
        /// </summary>
        /// <param name="id"></param>
        void DestroySmoke(int id);

        /// <summary>
        /// 设置Smoke内容
        /// </summary>
        /// <param name="id"></param>
        /// <param name="content"></param>
        void SetSmokeContent(int id, Dictionary<string, float> content);

        /// <summary>
        /// 创建FlowSolid实例
        /// </summary>
        /// <param name="goPath"></param>
        /// <returns></returns>
        int CreateFlowSolid(string goPath);

        /// <summary>
        /// 销毁FlowSolid实例
        /// </summary>
        /// <param name="id"></param>
        void DestoryFlowSolid(int id);

        /// <summary>
        /// 更新FlowSolid的颜色
        /// </summary>
        /// <param name="id"></param>
        /// <param name="content"></param>
        void SetFlowSolidContent(int id, Dictionary<string, float> content);

        /// <summary>
        /// Sets the level of a FlowSolid instance. The id is the value CreateFlowSolid returned,
        /// just as SetLiquidLevel takes an id from CreateLiquid. DestoryFlowSolid ends the use of
        /// that id.
        /// </summary>
        void SetFlowSolidLevel(int id, float level);

        /// <summary>
        /// 创建固体实例
        /// </summary>
        /// <param name="SolidChemicalName">固体化学试剂名称</param>
        int CreateSolid(string parentPath, string SolidChemicalName, string name);

        /// <summary>
        /// 获取固体实例的完整路径
        /// </summary>
        /// <param name="solidID"></param>
        /// <returns></returns>
        string GetSolidFullPath(int solidID);

        /// <summary>
        /// 销毁固体实例
        /// </summary>
        /// <param name="solidID"></param>
        void DestrotySolid(int solidID);
    }
}
