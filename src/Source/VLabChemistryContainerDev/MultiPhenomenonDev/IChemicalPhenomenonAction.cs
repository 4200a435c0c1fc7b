using ASETool;
using System.Collections.Generic;

namespace IxroTix
{
    /// <summary>
    /// 化学现象接口
    /// </summary>
    public interface IChemicalPhenomenonAction : ISRBindEntity
    {
        /// <summary>
        /// 创建化学现象
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        int Create(string path, int phenomenonType, Dictionary<string, string> phenomenonData);

        /// <summary>
        /// 销毁化学现象
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        bool Destory(int id);

        /// <summary>
        /// 修改化学现象
        /// </summary>
        /// <param name="id"></param>
        /// <param name="phenomenonData"></param>
        /// <returns></returns>
        bool Update(int id, Dictionary<string, string> phenomenonData);

        /// <summary>
        /// 获取实例数量
        /// </summary>
        /// <returns></returns>
        int GetCount(int phenomenonType);

        bool IsExist(int id);

        bool DestroyQiPaoParticle();
    }
}
