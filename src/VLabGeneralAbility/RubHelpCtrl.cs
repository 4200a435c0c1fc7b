/*
 * Lets a tool be dragged along a straight segment. InitPath snapshots the world positions of two
 * children once. While the mouse drags the tool's collider, the cursor is projected onto that
 * segment and the tool is moved there. ContainerType is only stored for other code to read.
 */
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 刷洗辅助：本物体为工具（如试管刷）。InitPath 记下起点、终点（本物体下的路径）此刻的世界位置；
    /// 按住工具拖动时，它跟随鼠标（在其自身深度上），投影到起点→终点线段上并限制在两端之间
    /// </summary>
    public class RubHelpCtrl : MonoBehaviour
    {
        private Vector3 _start, _end;
        private bool _ready;

        /// <summary>容器类型代码</summary>
        public int ContainerType { get; private set; }

        public void InitPath(string startPath, string endPath)
        {
            Transform start = FindUtility.FindChild(transform, startPath);
            Transform end = FindUtility.FindChild(transform, endPath);
            // If either child is missing, the tool stays not ready and drags do nothing.
            if (start == null || end == null)
            {
                Debug.LogError(string.Format("RubHelpCtrl InitPath ERROR : 找不到 {0} 或 {1}", startPath, endPath));
                return;
            }
            // The endpoints are children of the tool, so they move with it; storing their
            // positions now keeps the segment fixed while the tool slides.
            _start = start.position;
            _end = end.position;
            _ready = true;
        }

        public void SetContainerType(int value)
        {
            ContainerType = value;
        }

        void OnMouseDrag()
        {
            if (!_ready) return;
            Vector3 mouse = Input.mousePosition;
            // Using the tool's own screen depth turns the cursor into a world point in the tool's
            // plane.
            mouse.z = Camera.main.WorldToScreenPoint(transform.position).z;
            Vector3 p = Camera.main.ScreenToWorldPoint(mouse);
            Vector3 d = _end - _start;
            // The projection is clamped to the segment. Example: with start (0,0,0), end (0,2,0)
            // and cursor (0,3,0), 6/4 = 1.5 is clamped to 1, so the tool sits at the end. A
            // zero-length segment keeps the tool at the start.
            float t = d.sqrMagnitude > 0 ? Mathf.Clamp01(Vector3.Dot(p - _start, d) / d.sqrMagnitude) : 0;
            transform.position = _start + t * d;
        }
    }
}
