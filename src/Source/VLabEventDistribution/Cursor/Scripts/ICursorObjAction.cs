using ASETool;
using UnityEngine;

namespace IxroTix
{

    /// <summary>
    /// 鼠标样式管理
    /// </summary>
    public interface ICursorObjAction : ISRBindEntity
    {
        /// <summary>
        /// 初始化（使用int传值定义）后续扩展在这个同名接口上进行修改参数数据
        /// </summary>
        /// <param name="path"></param>
        /// <param name="_begin"></param>
        /// <param name="_operate"></param>
        /// <param name="_end"></param>
        /// <returns></returns>
        bool Init(string path, int _begin, int _operate, int _end);

        /// <summary>
        /// 初始化（使用字符串传值定义）后续扩展在这个接口上修改数据。
        /// </summary>
        /// <param name="path"></param>
        /// <param name="_begin"></param>
        /// <param name="_operate"></param>
        /// <param name="_end"></param>
        /// <returns></returns>
        bool Init(string path, string _begin, string _operate, string _end);
    }
}
