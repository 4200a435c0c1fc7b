/*
 * Adds PC data (texture, hotspot) and VR data (left and right model, offset) on top of the
 * CursorUtility registry, which holds names, levels, the active set and the current cursor. Init
 * reads a JSON array and adds each entry through AddCursor. Every operation that can change the
 * current cursor compares the current cursor before and after and calls Apply, which re-sets the
 * system cursor with the stored hotspot. Local info is removed only once the registry has really
 * dropped the name. The constructor forwards registry change notifications to subscribers added
 * through OnChangeAction.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using IxroTix;
using UnityEngine;

namespace SRInputInteractiveLib
{
    /// <summary>
    /// 光标管理：名字、层级、激活集合与当前光标由 CursorUtility 管理，这里加上 PC/VR 两部分信息
    /// </summary>
    [Autofac.Register(Singleton = true)]
    class CursorMgr : ICursorMgr
    {
        private readonly Dictionary<string, CursorInfo> _infos = new Dictionary<string, CursorInfo>();
        private event Action<string, string> _changed;

        private CursorUtility Registry => CursorUtility.Instance;

        public CursorMgr()
        {
            // The lambda reads _changed when it runs, so subscribers added later through
            // OnChangeAction still receive registry changes.
            Registry.OnChangeAction((last, cur) => _changed?.Invoke(last, cur));
        }

        /// <summary>
        /// 配置文件（JSON）：[{ "name", "texPath", "hotspot": [x, y], "leftModel", "rightModel", "offset": [x, y, z], "level" }]
        /// </summary>
        public void Init(string cursorConfigPath)
        {
            // Every listed property is required: a missing one throws from GetProperty, hotspot
            // needs at least two numbers and offset three, and a negative level cannot be read as
            // UInt32.
            using var doc = JsonDocument.Parse(File.ReadAllText(cursorConfigPath));
            foreach (JsonElement entry in doc.RootElement.EnumerateArray())
            {
                float[] hotspot = entry.GetProperty("hotspot").EnumerateArray().Select(v => v.GetSingle()).ToArray();
                float[] offset = entry.GetProperty("offset").EnumerateArray().Select(v => v.GetSingle()).ToArray();
                AddCursor(entry.GetProperty("name").GetString(), entry.GetProperty("texPath").GetString(), new Vector2(hotspot[0], hotspot[1]),
                    entry.GetProperty("leftModel").GetString(), entry.GetProperty("rightModel").GetString(), new Vector3(offset[0], offset[1], offset[2]),
                    entry.GetProperty("level").GetUInt32());
            }
        }

        public void AddCursor(string name, string texPath, Vector2 hotspot, string leftModel, string rightModel, Vector3 offset, uint level)
        {
            // The registry is always called, but local info is stored only for the first add of a
            // name; re-adding keeps the earlier PC and VR data.
            Registry.AddCursor(name, texPath, level);
            if (!_infos.ContainsKey(name))
            {
                _infos[name] = new CursorInfo { name = name, texPath = texPath, hotspot = hotspot, leftModel = leftModel, rightModel = rightModel, offset = offset, level = level };
            }
        }

        /// <summary>
        /// 去掉光标的一部分（0 = PC，1 = VR）；两部分都没有了就删除光标
        /// </summary>
        public void RemoveCursor(string name, int type)
        {
            // Unknown names are ignored. Type 0 clears the PC part, and any other value clears the
            // VR part.
            if (!_infos.TryGetValue(name, out CursorInfo info))
                return;
            if (type == 0)
            {
                info.texPath = "";
                info.hotspot = Vector2.zero;
                Registry.SetCursorPath(name, "");
            }
            else
            {
                info.leftModel = info.rightModel = "";
                info.offset = Vector3.zero;
            }
            if (HasPart(info, 0) || HasPart(info, 1))
                return;
            // Comparing the count shows whether the registry actually removed the name, so local
            // info is dropped only then and the two stay in step.
            int count = Registry.GetCount();
            Registry.RemoveCursor(name);
            if (Registry.GetCount() < count)
                _infos.Remove(name);
        }

        public CursorInfo GetCursorInfo(string name)
        {
            _infos.TryGetValue(name, out CursorInfo info);
            return info;
        }

        public void SetPCCursorInfo(string name, string texPath, Vector2 hotspot)
        {
            if (!_infos.TryGetValue(name, out CursorInfo info))
                return;
            info.texPath = texPath;
            info.hotspot = hotspot;
            Registry.SetCursorPath(name, texPath);
            // Re-applied only when this is the cursor on screen, so the new hotspot takes effect
            // at once.
            if (Registry.currentCursor() == name)
                Apply();
        }

        public void SetVRCursorInfo(string name, string leftModel, string rightModel, Vector3 offset)
        {
            // VR data is stored locally only; the registry is not told about it.
            if (!_infos.TryGetValue(name, out CursorInfo info))
                return;
            info.leftModel = leftModel;
            info.rightModel = rightModel;
            info.offset = offset;
        }

        public int GetCount()
        {
            return Registry.GetCount();
        }

        public void SetCursorLevel(string name, uint nLevel)
        {
            Registry.SetCursorLevel(name, nLevel);
            // The registry is updated even for names without local info; the local level follows
            // only for known names.
            if (_infos.TryGetValue(name, out CursorInfo info))
                info.level = nLevel;
        }

        public int GetCursorLevel(string name)
        {
            return Registry.GetCursorLevel(name);
        }

        public void SetActiveCursor(string name)
        {
            string last = Registry.currentCursor();
            Registry.SetActiveCursor(name);
            // Apply runs only when the registry now reports a different current cursor.
            if (Registry.currentCursor() != last)
                Apply();
        }

        public void DisactiveCursor(string name)
        {
            string last = Registry.currentCursor();
            Registry.DisactiveCursor(name);
            if (Registry.currentCursor() != last)
                Apply();
        }

        /// <summary>
        /// 当前显示的光标，它没有该部分（0 = PC，1 = VR）时为 null
        /// </summary>
        public string currentCursor(int type)
        {
            string cur = Registry.currentCursor();
            // Null when there is no current cursor, it has no local info, or it lacks the asked
            // part; e.g. current "hand" with empty texPath and a left model gives null for 0 and
            // "hand" for 1.
            return cur != null && _infos.TryGetValue(cur, out CursorInfo info) && HasPart(info, type) ? cur : null;
        }

        public void OnChangeAction(Action<string, string> action)
        {
            _changed += action;
        }

        // CursorUtility 换图时热点为零，这里按光标的热点重新设置（没有当前光标时 CursorUtility 已换回默认光标）
        private void Apply()
        {
            string cur = Registry.currentCursor();
            if (cur != null && _infos.TryGetValue(cur, out CursorInfo info))
                Cursor.SetCursor(Resources.Load<Texture2D>(info.texPath), info.hotspot, CursorMode.Auto);
        }

        private static bool HasPart(CursorInfo info, int type)
        {
            // Type 0 checks the texture path; any other type counts as VR and needs at least one
            // of the two models.
            return type == 0 ? !string.IsNullOrEmpty(info.texPath) : !string.IsNullOrEmpty(info.leftModel) || !string.IsNullOrEmpty(info.rightModel);
        }
    }
}
