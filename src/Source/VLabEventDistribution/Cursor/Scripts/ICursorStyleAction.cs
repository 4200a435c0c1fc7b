using ASETool;
using System;

namespace IxroTix
{
    /// <summary>
    /// 鼠标的样式管理器接口
    /// </summary>
    public interface ICursorStyleAction : ISRBindEntity
    {

        /// <summary>
        /// 初始化
        /// </summary>
        /// <returns></returns>
        bool Init();

        /// <summary>
        /// 注册一个自定义的鼠标样式
        /// </summary>
        /// <param name="_name"></param>
        /// <param name="_path"></param>
        /// <param name="_priority"></param>
        /// <returns></returns>
        int RigisterCursor(string _name, string _path, int _priority);

        /// <summary>
        /// 删除一个自定义的鼠标样式
        /// </summary>
        /// <param name="_name"></param>
        /// <returns></returns>
        bool DeleteCursor(string _name);

        bool DeleteCursor(int _id);

        /// <summary>
        /// 更改鼠标样式为制定的鼠标
        /// </summary>
        /// <param name="_name"></param>
        void SetCursor(string _name);

        void SetCursor(int _id);

        /// <summary>
        /// 检查是否存在该鼠标样式
        /// </summary>
        /// <param name="_name"></param>
        /// <returns></returns>
        bool CheckStyleExit(string _name);

        /// <summary>
        /// 添加改变鼠标样式时的回调函数
        /// </summary>
        /// <param name="_action">参数1：上一个鼠标样式的名称，参数2：现在的鼠标样式名称</param>
        void AddCursorChangeAction(Action<string, string> _action);

        /// <summary>
        /// 移除改变鼠标样式时的回调函数
        /// </summary>
        /// <param name="_action">参数1：上一个鼠标样式的名称，参数2：现在的鼠标样式名称</param>
        void RemoveCursorChangeAction(Action<string, string> _action);


        void SetHotspot(float _x, float _y);
    }
}
