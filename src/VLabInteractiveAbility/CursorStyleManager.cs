using UnityEngine;

namespace VLabInteractiveAbility
{
    /// <summary>
    /// 物体操作光标：给物体挂上各阶段（开始、操作、结束）的光标；光标由 ICursorMgr 注册（Lua 用 AgentComponent_VLabCursorStyle）
    /// </summary>
    public class CursorStyleManager
    {
        private static CursorStyleManager _instance;

        public static CursorStyleManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new CursorStyleManager();
                }
                return _instance;
            }
        }

        /// <summary>
        /// 数字光标 id 即以该数字为名注册的光标
        /// </summary>
        public BaseOperateCursorObj SetCursorInOperateObj(Transform obj, int begin, int operate, int end)
        {
            return SetCursorInOperateObj(obj, begin.ToString(), operate.ToString(), end.ToString());
        }

        public BaseOperateCursorObj SetCursorInOperateObj(Transform obj, string begin, string operate, string end)
        {
            BaseOperateCursorObj cursorObj = obj.gameObject.AddComponent<BaseOperateCursorObj>();
            cursorObj.Begin = begin;
            cursorObj.Operate = operate;
            cursorObj.End = end;
            return cursorObj;
        }
    }
}
