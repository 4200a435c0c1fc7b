/*
 * Plain data record for one cursor, with public fields and no logic. ICursorMgr.GetCursorInfo
 * returns it.
 */
using UnityEngine;

namespace SRInputInteractiveLib
{
    /// <summary>
    /// 一个光标：PC 部分（texPath、hotspot），VR 部分（leftModel、rightModel、offset），层级越小越优先
    /// </summary>
    public class CursorInfo
    {
        public string name;
        public string texPath;
        public Vector2 hotspot;
        public string leftModel;
        public string rightModel;
        public Vector3 offset;
        public uint level;
    }
}
