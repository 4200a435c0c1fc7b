/*
 * Turns this object toward a target angle about one local axis at a fixed speed. Init records the
 * current local rotation as angle zero, PointerRotate sets the clamped target, and Update steps
 * toward it each frame. The rotation is always applied on top of the zero rotation, so it does not
 * drift.
 */
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 指针旋转：指针（挂载物体）绕某轴以一定速度转到目标角度，角度限制在 [minAngle, maxAngle]
    /// </summary>
    public class PointerRotation : MonoBehaviour
    {
        private float _minAngle;
        private float _maxAngle;
        private Vector3 _axis;
        private float _speed;
        private Quaternion _zeroRotation;
        private float _angle;
        private float _targetAngle;

        /// <param name="rotateAxis">0=x, 1=y, 2=z</param>
        /// <param name="speed">度/秒</param>
        public void Init(GameObject root, string path, float minAngle, float maxAngle, int rotateAxis, float speed)
        {
            _minAngle = minAngle;
            _maxAngle = maxAngle;
            // Any rotateAxis other than 0 or 1 falls through to the z axis.
            _axis = rotateAxis == 0 ? Vector3.right : rotateAxis == 1 ? Vector3.up : Vector3.forward;
            _speed = speed;
            _zeroRotation = transform.localRotation;
            _angle = 0;
            _targetAngle = 0;
        }

        public void PointerRotate(float angle)
        {
            // Targets outside the range stop at the limit. Example: with range [0, 270], 300
            // becomes 270.
            _targetAngle = Mathf.Clamp(angle, _minAngle, _maxAngle);
        }

        void Update()
        {
            // MoveTowards lands exactly on the target, so this equality stops the updates once the
            // pointer arrives.
            if (_angle == _targetAngle)
                return;
            // Example: speed 90 at a 0.02 s frame moves the pointer 1.8 degrees per frame.
            _angle = Mathf.MoveTowards(_angle, _targetAngle, _speed * Time.deltaTime);
            transform.localRotation = _zeroRotation * Quaternion.AngleAxis(_angle, _axis);
        }
    }
}
