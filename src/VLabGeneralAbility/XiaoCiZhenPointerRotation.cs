/*
 * Turns this transform about its local Y axis toward a target angle, stepping a damped spring in
 * each Update. Init records the rest rotation from the given object, and SetRotateAngle only moves
 * the target. Angles are in degrees.
 */
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 小磁针偏转：磁针绕自身 Y 轴从静止位置偏转到目标角度，像阻尼弹簧一样摆过去（可略微过冲），最后停在目标上
    /// </summary>
    public class XiaoCiZhenPointerRotation : MonoBehaviour
    {
        private const float Stiffness = 64f;
        private const float Damping = 11f;
        private Quaternion _restRotation;
        private float _angle;
        private float _velocity;
        private float _targetAngle;

        public void Init(GameObject needle)
        {
            _restRotation = needle.transform.localRotation;
        }

        public void SetRotateAngle(float rotateAngle)
        {
            _targetAngle = rotateAngle;
        }

        void Update()
        {
            if (_angle == _targetAngle && _velocity == 0)
                return;
            // Velocity is updated first and the angle then uses the new velocity. With stiffness
            // 64 and damping 11 the damping ratio is 11/(2·√64) ≈ 0.69, below 1, so the motion
            // overshoots slightly before settling.
            _velocity += (Stiffness * (_targetAngle - _angle) - Damping * _velocity) * Time.deltaTime;
            _angle += _velocity * Time.deltaTime;
            // Within 0.01° and 0.1°/s the angle snaps to the target and the velocity to zero, so
            // the early return above stops further work.
            if (Mathf.Abs(_targetAngle - _angle) < 0.01f && Mathf.Abs(_velocity) < 0.1f)
            {
                _angle = _targetAngle;
                _velocity = 0;
            }
            transform.localRotation = _restRotation * Quaternion.AngleAxis(_angle, Vector3.up);
        }
    }
}
