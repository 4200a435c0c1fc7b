/*
 * Moves a spring end between a rest pose, a pressed pose and a release bounce. Its scale along the
 * press direction shrinks by the distance moved. Init captures the rest position, scale and
 * direction, and it must run first. SetPressureSpring places the end directly. SetReleaseSpring
 * starts a two-leg animation driven by Update: out to hitPos, then back to rest.
 */
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 弹簧：按压力/最大压力从静止位置压向 pullPos，沿该方向的长度（单位长度模型的 localScale）随之缩短；
    /// 释放后弹出到 hitPos，再回到静止位置
    /// </summary>
    public class SpringAbility : MonoBehaviour
    {
        // 释放时弹簧端的移动速度（单位/秒）
        private const float ReleaseSpeed = 5f;

        private float _maxPressure;
        private Vector3 _pullPos;
        private Vector3 _hitPos;
        private Vector3 _restPosition;
        private Vector3 _restScale;
        private Vector3 _axis;
        private bool _releasing;
        private bool _returning;

        public void Init(float maxPressure, Vector3 pullPos, Vector3 hitPos)
        {
            _maxPressure = maxPressure;
            _pullPos = pullPos;
            _hitPos = hitPos;
            _restPosition = transform.localPosition;
            _restScale = transform.localScale;
            _axis = (pullPos - _restPosition).normalized;
        }

        public void SetPressureSpring(float pressure)
        {
            _releasing = false;
            // Vector3.Lerp clamps its fraction, so pressure above the maximum stays at pullPos.
            // Example: pressure 5 with a maximum of 10 puts the end halfway.
            Place(Vector3.Lerp(_restPosition, _pullPos, pressure / _maxPressure));
        }

        public void SetReleaseSpring()
        {
            _releasing = true;
            _returning = false;
        }

        void Update()
        {
            if (!_releasing)
                return;
            Vector3 target = _returning ? _restPosition : _hitPos;
            Place(Vector3.MoveTowards(transform.localPosition, target, ReleaseSpeed * Time.deltaTime));
            if (transform.localPosition == target)
            {
                // The first arrival, at hitPos, keeps releasing and switches to returning. The
                // second arrival, at rest, stops the animation.
                _releasing = !_returning;
                _returning = true;
            }
        }

        // 压向 pullPos 的位移使长度缩短同样多，反向（弹出）则伸长
        private void Place(Vector3 localPosition)
        {
            transform.localPosition = localPosition;
            float shortening = Vector3.Dot(localPosition - _restPosition, _axis);
            Vector3 along = new Vector3(Mathf.Abs(_axis.x), Mathf.Abs(_axis.y), Mathf.Abs(_axis.z));
            // Example: rest (0,0,0) and pullPos (0,-1,0) give axis (0,-1,0). At (0,-0.5,0) the
            // shortening is 0.5, so scale.y drops by 0.5.
            transform.localScale = _restScale - along * shortening;
        }
    }
}
