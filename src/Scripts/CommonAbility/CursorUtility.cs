/*
 * Process-wide registry of named cursor textures with numeric levels, reached through the lazily
 * created Instance. AddCursor registers a name, and SetActiveCursor and DisactiveCursor add or
 * remove names from an active set. After each change, the active name with the lowest level
 * becomes current and change listeners receive the old and new names. Its texture is then loaded
 * from Resources by path and applied through Unity's Cursor.SetCursor. When the active set
 * empties, current becomes null and the default cursor returns.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace IxroTix
{
    class CursorUtility
    {
        class CursorInfo
        {
            public string path;
            public uint level;
            public CursorInfo(string path, uint level)
            {
                this.path = path;
                this.level = level;
            }
        }

        /// <summary>
        /// Holds every registered cursor by name. dicsActive holds the names currently requested,
        /// each with the level it had when it was activated.
        /// </summary>
        Dictionary<string, CursorInfo> dics = new Dictionary<string, CursorInfo>();
        Dictionary<string, uint> dicsActive = new Dictionary<string, uint>();

        static CursorUtility manager;
        public static CursorUtility Instance
        {
            get {
                if (manager == null)
                {
                    manager = new CursorUtility();
                }
                return manager;
            }
        }

        System.Action<string, string> callBack;
        string current;
        public void AddCursor(string name, string strPath, uint nlevel)
        {
            // A repeated name keeps its original path and level. SetCursorPath and SetCursorLevel
            // are the way to change them.
            if (!dics.ContainsKey(name))
            {
                dics[name] = new CursorInfo(strPath, nlevel);
            }
        }

        public void RemoveCursor(string name)
        {
            // The cursor currently shown cannot be removed; it has to be deactivated first.
            if (current == name)
            {
                Debug.Log("当前图标是" + name + "不能删除");
                return;
            }
            if (dics.ContainsKey(name))
            {

                dics.Remove(name);
                if (dicsActive.ContainsKey(name))
                {
                    dicsActive.Remove(name);
                }
            }
        }

        public string currentCursor()
        {
            return current;
        }

        public int GetCount()
        {
           return dics.Count;
        }

        public int GetCursorLevel(string name)
        {
            if (dics.ContainsKey(name)) {
                return (int)(dics[name].level);
            }
            else {
                Debug.Log(name + "不存在");
                // -1 marks an unknown name.
                return -1;
            }
        }

        public void SetCursorPath(string name, string strPath)
        {
            if (dics.ContainsKey(name))
            {
                dics[name].path = strPath;
            }
            else
            {
                Debug.Log(name + "不存在");
            }
        }

        public void SetCursorLevel(string name, uint nLevel)
        {
            if (dics.ContainsKey(name))
            {
                // A new level only takes effect at the next SetActiveCursor or DisactiveCursor,
                // because those recompute the current cursor.
                dics[name].level = nLevel;
            }
            else
            {
                Debug.Log(name + "不存在");
            }
        }

        public void OnChangeAction(System.Action<string, string> action)
        {
            // Handlers accumulate by delegate combination, and this class has no way to remove
            // them.
            callBack += action;
        }

        public void SetActiveCursor(string name)
        {
            if (dics.ContainsKey(name))
            {
                dicsActive[name] = dics[name].level;
                // The lowest level wins. With A at 2 and B at 5 both active, A is current;
                // activating C at 1 then makes C current. OrderBy is stable, so ties go to the key
                // enumerated first.
                string newName = dicsActive.Keys.Select(x => new { x, y = dics[x] }).OrderBy(x => x.y.level).First().x;
                if (newName != current)
                {
                    // Listeners get (old, new) before current is updated. On the very first change
                    // the old name is null.
                    callBack?.Invoke(current, newName);
                    current = newName;
                    // The hotspot is fixed at Vector2.zero, the texture's top-left corner.
                    Cursor.SetCursor(Resources.Load<Texture2D>(dics[newName].path), Vector2.zero, GetCursorMode());
                }
            }
            else
            {
                Debug.Log(name + "不存在");
            }
        }

        public void DisactiveCursor(string name)
        {
            if (dicsActive.ContainsKey(name))
            {
                dicsActive.Remove(name);
                // FirstOrDefault gives null once no cursor is active. A null texture passed to
                // Cursor.SetCursor restores the system cursor.
                string newName = dicsActive.Keys.Select(x => new { x, y = dics[x] }).OrderBy(x => x.y.level).FirstOrDefault()?.x;
                if (newName != current)
                {
                    callBack?.Invoke(current, newName);
                    current = newName;
                    Cursor.SetCursor(newName == null ? null : Resources.Load<Texture2D>(dics[newName].path), Vector2.zero, GetCursorMode());
                }
            }
            else
            {
                // Names that were never activated, or were already deactivated, are only logged.
                Debug.Log(name + "不存在");
            }
        }

        CursorMode GetCursorMode() {
            return CursorMode.Auto;
        }
    }
}
