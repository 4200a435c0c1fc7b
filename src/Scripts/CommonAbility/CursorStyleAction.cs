using IxroTix;
using UnityEngine;

namespace IxroTix
{
    /// <summary>
    /// Wrapper over a single CCursorStyle. Init must run before any other method; until then _work
    /// is null and every call throws NullReferenceException.
    /// </summary>
    [Autofac.RegisterAttribute(Singleton = false)]
    class CursorStyleAction : CommonAbilityBase, ICursorStyleAction
    {
        protected CCursorStyle _work = null;

        #region 接口
        /// <summary>
        /// 初始化光标类
        /// </summary>
        /// <returns></returns>
        public bool Init()
        {
            // Only the first call creates the instance and returns true. Later calls keep it and
            // return false, so false here does not mean the instance is missing.
            if (_work == null)
            {
                _work = new CCursorStyle();
                return _work != null;
            }
            return false;
        }

        /// <summary>
        /// 查询光标是否存在
        /// </summary>
        /// <param name="_name"></param>
        /// <returns></returns>
        public bool CheckStyleExit(string _name)
        {
            // Requires Init; all methods below pass their arguments to the same instance
            // unchanged.
            return _work.CheckStyleExit(_name);
        }

        /// <summary>
        /// 删除光标
        /// </summary>
        /// <param name="_id"></param>
        /// <returns></returns>
        public bool DeleteCursor(int _id)
        {
            return _work.DeleteCursor(_id);
        }

        /// <summary>
        /// 删除光标
        /// </summary>
        /// <param name="_name"></param>
        /// <returns></returns>
        public bool DeleteCursor(string _name)
        {
            return _work.DeleteCursor(_name);
        }

        /// <summary>
        /// 注册光标
        /// </summary>
        /// <param name="_name">光标名称</param>
        /// <param name="_path">光标图片路径</param>
        /// <param name="_priority">光标优先级</param>
        /// <returns></returns>
        public int RigisterCursor(string _name, string _path, int _priority)
        {
            return _work.RigisterCursor(_name, _path, _priority);
        }

        /// <summary>
        /// 设置光标
        /// </summary>
        /// <param name="_id">光标id</param>
        public void SetCursor(int _id)
        {
            _work.SetCursor(_id);
        }

        /// <summary>
        /// 设置光标
        /// </summary>
        /// <param name="_name">光标名称</param>
        public void SetCursor(string _name)
        {
            _work.SetCursor(_name);
        }

        /// <summary>
        /// 增加光标变化方法
        /// </summary>
        /// <param name="_action"></param>
        public void AddCursorChangeAction(System.Action<string, string> _action)
        {
            _work.AddCursorChangeAction(_action);
        }

        /// <summary>
        /// 移除光标变化方法
        /// </summary>
        /// <param name="_action"></param>
        public void RemoveCursorChangeAction(System.Action<string, string> _action)
        {
            _work.RemoveCursorChangeAction(_action);
        }

        /// <summary>
        /// 设置光标锚点
        /// </summary>
        /// <param name="_x"></param>
        /// <param name="_y"></param>
        public void SetHotspot(float _x, float _y)
        {
            _work.SetHotspot(_x, _y);
        }
        #endregion
    }
}
