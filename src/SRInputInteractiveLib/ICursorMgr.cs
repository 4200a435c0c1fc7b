/*
 * Contract for a cursor registry keyed by name. A cursor is added with both its PC and VR parts,
 * and each part can later be changed or removed on its own. Cursors are activated and deactivated
 * by name, and a change callback can be registered.
 */
using System;
using UnityEngine;

namespace SRInputInteractiveLib
{
    /// <summary>
    /// 光标管理：每个光标有 PC 部分（图片、热点）和 VR 部分（左右手柄模型、偏移）；type 0 = PC，1 = VR
    /// </summary>
    public interface ICursorMgr
    {
        void Init(string cursorConfigPath);
        void AddCursor(string name, string texPath, Vector2 hotspot, string leftModel, string rightModel, Vector3 offset, uint level);
        void RemoveCursor(string name, int type);
        CursorInfo GetCursorInfo(string name);
        void SetPCCursorInfo(string name, string texPath, Vector2 hotspot);
        void SetVRCursorInfo(string name, string leftModel, string rightModel, Vector3 offset);
        int GetCount();
        void SetCursorLevel(string name, uint nLevel);
        /// <summary>
        /// The level is written as a uint but read back as an int.
        /// </summary>
        int GetCursorLevel(string name);
        void SetActiveCursor(string name);
        void DisactiveCursor(string name);
        string currentCursor(int type);
        void OnChangeAction(Action<string, string> action);
    }
}
