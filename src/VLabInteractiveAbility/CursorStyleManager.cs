/*
 * Lazy singleton that sends cursor calls by name or id to CursorUtility. RigisterCursor records
 * each name once in _names, and that index is the id it returns. It also keeps the latest texture
 * path per name for SetHotspot. CursorUtility's change callback is forwarded to listeners added
 * through AddCursorChangeAction. SetCursorInOperateObj attaches a BaseOperateCursorObj that holds
 * three style names.
 */
using System;
using System.Collections.Generic;
using IxroTix;
using UnityEngine;

namespace VLabInteractiveAbility
{
    /// <summary>
    /// 物体操作光标：给物体挂上各阶段（开始、操作、结束）的光标；光标由 ICursorMgr 注册（Lua 用 AgentComponent_VLabCursorStyle）。
    /// 旧接口 CCursorStyle 也经这里按名字或 id（注册顺序）注册、删除、显示光标，名字与层级都记在 CursorUtility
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
        /// Ids are indexes into this list. DeleteCursor never removes names from it, so ids stay
        /// fixed and a name registered again gets its old id.
        /// </summary>
        private readonly List<string> _names = new List<string>();
        private readonly Dictionary<string, string> _paths = new Dictionary<string, string>();
        private event Action<string, string> _changed;

        private CursorStyleManager()
        {
            // The lambda reads _changed at call time, so listeners added later are still notified.
            CursorUtility.Instance.OnChangeAction((last, cur) => _changed?.Invoke(last, cur));
        }

        /// <summary>
        /// True only for names registered here and not yet deleted.
        /// </summary>
        public bool CheckStyleExit(string name)
        {
            return _paths.ContainsKey(name);
        }

        public int RigisterCursor(string name, string path, int priority)
        {
            // A negative priority wraps in the cast; for example, −1 becomes 4294967295.
            CursorUtility.Instance.AddCursor(name, path, (uint)priority);
            if (!_names.Contains(name))
                _names.Add(name);
            _paths[name] = path;
            // Example: registering "a" and then "b" returns 0 and 1, and registering "a" again
            // returns 0.
            return _names.IndexOf(name);
        }

        public bool DeleteCursor(int id)
        {
            // An id out of range gives false without touching CursorUtility.
            return id >= 0 && id < _names.Count && DeleteCursor(_names[id]);
        }

        public bool DeleteCursor(string name)
        {
            int count = CursorUtility.Instance.GetCount();
            CursorUtility.Instance.RemoveCursor(name);
            // Success is judged by CursorUtility's count dropping. A name it does not know gives
            // false, and its path stays in _paths.
            if (CursorUtility.Instance.GetCount() == count)
                return false;
            _paths.Remove(name);
            return true;
        }

        public void SetCursor(int id)
        {
            if (id >= 0 && id < _names.Count)
                SetCursor(_names[id]);
        }

        public void SetCursor(string name)
        {
            CursorUtility.Instance.SetActiveCursor(name);
        }

        public void AddCursorChangeAction(Action<string, string> action)
        {
            _changed += action;
        }

        public void RemoveCursorChangeAction(Action<string, string> action)
        {
            _changed -= action;
        }

        public void SetHotspot(float x, float y)
        {
            string current = CursorUtility.Instance.currentCursor();
            // Only a current cursor registered here gets a hotspot. Its texture is reloaded
            // through Resources.Load on each call.
            if (current != null && _paths.ContainsKey(current))
                Cursor.SetCursor(Resources.Load<Texture2D>(_paths[current]), new Vector2(x, y), CursorMode.Auto);
        }

        /// <summary>
        /// 数字光标 id 即以该数字为名注册的光标
        /// </summary>
        public BaseOperateCursorObj SetCursorInOperateObj(Transform obj, int begin, int operate, int end)
        {
            // Example: (0, 1, 2) looks up cursors named "0", "1" and "2", not the cursors whose
            // RigisterCursor ids are 0, 1 and 2.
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
