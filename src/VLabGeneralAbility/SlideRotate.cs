/*
 * Rotates the object about one local axis while the mouse drags it. Each frame it turns half a
 * degree per pixel the mouse moved since the previous frame, with no limit.
 */
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 滑动旋转（标尺的基本能力 -- 拖动）：拖动时绕 normalAxisType 轴按鼠标滑过的像素数旋转，不限范围
    /// </summary>
    public class SlideRotate : MonoBehaviour
    {
        private const float DegreesPerPixel = 0.5f;

        public Constant.AxisType normalAxisType;

        private Vector3 _lastMousePosition;

        void OnMouseDown()
        {
            // Resetting here makes the first drag frame measure from the press point rather than
            // from an earlier drag.
            _lastMousePosition = Input.mousePosition;
        }

        void OnMouseDrag()
        {
            Vector3 delta = Input.mousePosition - _lastMousePosition;
            _lastMousePosition = Input.mousePosition;
            // 绕 X 轴随上下滑动，绕 Y、Z 轴随左右滑动
            float pixels = normalAxisType == Constant.AxisType.X ? delta.y : -delta.x;
            Vector3 axis = Vector3.zero;
            // The enum value is used as a Vector3 component index, which accepts only 0 to 2.
            axis[(int)normalAxisType] = 1;
            transform.localRotation = transform.localRotation * Quaternion.AngleAxis(pixels * DegreesPerPixel, axis);
        }
    }
}
