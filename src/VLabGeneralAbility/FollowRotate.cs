/*
 * Turns a knob about one local axis by tracking how far the cursor circles the knob's screen
 * position during a mouse drag. OnMouseDown records the starting angle, OnMouseDrag adds up cursor
 * turns and applies the clamped total, and OnMouseUp snaps to the nearest gear. SetAngle rotates
 * from the rest rotation taken in Awake, so angles are absolute rather than cumulative.
 */
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 跟随旋转（旋钮）：拖动时绕 normalAxisType 轴跟着鼠标绕转轴屏幕点的角度转，限制在 [minAngle, maxAngle]；松开时吸附到最近的档位
    /// </summary>
    public class FollowRotate : MonoBehaviour
    {
        public Constant.AxisType normalAxisType;
        public float minAngle = 0;
        public float maxAngle = 360;
        public float[] anglesGears;

        private Quaternion _restRotation;
        private float _angle;
        private float _dragStartAngle;
        private float _cursorAngle;
        private float _cursorTurned;

        void Awake()
        {
            _restRotation = transform.localRotation;
        }

        void OnMouseDown()
        {
            _dragStartAngle = _angle;
            _cursorAngle = CursorAngle();
            _cursorTurned = 0;
        }

        void OnMouseDrag()
        {
            float cursorAngle = CursorAngle();
            // DeltaAngle takes the short way across the ±180° seam: moving from 170° to −170° adds
            // 20°, not −340°.
            _cursorTurned += Mathf.DeltaAngle(_cursorAngle, cursorAngle);
            _cursorAngle = cursorAngle;
            // 转轴朝向相机时，屏幕上的逆时针是负角度
            float sign = Vector3.Dot(transform.rotation * Axis(), Camera.main.transform.forward) >= 0 ? 1 : -1;
            // The cursor total keeps growing past a limit and only the output is clamped, so on
            // turning back the excess must be unwound before the knob moves.
            SetAngle(Mathf.Clamp(_dragStartAngle + sign * _cursorTurned, minAngle, maxAngle));
        }

        void OnMouseUp()
        {
            if (anglesGears == null || anglesGears.Length == 0)
                return;
            float nearest = anglesGears[0];
            foreach (float gear in anglesGears)
            {
                // The strict comparison keeps the earlier gear on a tie, and the chosen gear is
                // applied without clamping.
                if (Mathf.Abs(gear - _angle) < Mathf.Abs(nearest - _angle))
                    nearest = gear;
            }
            SetAngle(nearest);
        }

        /// <summary>鼠标相对转轴屏幕点的角度（度，逆时针为正）</summary>
        private float CursorAngle()
        {
            Vector3 offset = Input.mousePosition - Camera.main.WorldToScreenPoint(transform.position);
            return Mathf.Atan2(offset.y, offset.x) * Mathf.Rad2Deg;
        }

        private Vector3 Axis()
        {
            Vector3 axis = Vector3.zero;
            // The enum's integer value picks the component: 0 for x, 1 for y, 2 for z.
            axis[(int)normalAxisType] = 1;
            return axis;
        }

        private void SetAngle(float angle)
        {
            _angle = angle;
            transform.localRotation = _restRotation * Quaternion.AngleAxis(_angle, Axis());
        }
    }
}
