/*
 * Adds a Highlighter component either to a given GameObject or to a child reached by a relative
 * path. Every highlight, flash, mesh-update and ID call goes to that one stored component. The
 * class holds no state of its own beyond that reference.
 */
using UnityEngine;
using VLabGeneralAbility;

namespace IxroTix
{
    class CHighligher
    {

        private Highlighter _obj;

        public CHighligher(GameObject obj)
        {
            _obj = obj.AddComponent<Highlighter>();
        }

        public CHighligher(GameObject obj, string path) {
            // Transform.Find reads path as a slash-separated path relative to obj and searches
            // only below obj.
            Transform trans = obj.transform.Find(path);
            // When no child matches, no component is added and _obj keeps its default null value.
            if (trans != null)
            {
                _obj = trans.gameObject.AddComponent<Highlighter>();
            }
        }

        /// <summary>
        /// 是否高亮
        /// </summary>
        public bool Highlighted
        {
            get
            {
                // Read-only pass-through, so the value reflects the component's state at the
                // moment of the call.
                return _obj.Highlighted;
            }
        }

        public void FlashTime(Color formColor, Color toColor, float time, float overTime)
        {
            _obj.FlashTime(formColor, toColor, time, overTime);
        }
        /// <summary>
        /// 更新网格
        /// </summary>
        public void UpdateVRTK_Mesh()
        {
            _obj.UpdateVRTK_Mesh();
        }
        /// <summary>
        /// 设置不需要闪烁
        /// </summary>
        /// <param name="childPath"></param>
        public void SetNonHighlighter(string childPath)
        {
            // childPath is handed over as given, and the component resolves which child to leave
            // unhighlighted.
            _obj.SetNonHighlighter(childPath);
        }
        /// <summary>
        /// 闪烁
        /// </summary>
        /// <param name="isOn">开关</param>
        /// <param name="formColor">初始颜色</param>
        /// <param name="toColor">终止颜色</param>
        /// <param name="time">闪烁时间</param>
        public void Flash(bool isOn, Color formColor, Color toColor, float time)
        {
            _obj.Flash(isOn,formColor,toColor, time);
        }

        public int GetID()
        {
            // This is the component's instance ID, not the GameObject's.
            return _obj.GetInstanceID();
        }
        /// <summary>
        /// 持续闪烁
        /// </summary>
        /// <param name="isOn"></param>
        /// <param name="color"></param>
        public void Highlight(bool isOn, Color color)
        {
            _obj.Highlight(isOn, color);
        }

    }
}
