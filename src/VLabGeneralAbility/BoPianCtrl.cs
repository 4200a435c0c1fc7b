/*
 * Turns a slide about its initial local Y axis to an absolute angle, so calling with 30 twice
 * leaves it at 30 degrees, not 60.
 */
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 玻片控制：玻片绕自身 Y 轴转到给定角度（相对初始姿态，绝对角度）
    /// </summary>
    public class BoPianCtrl : MonoBehaviour
    {
        private Transform _slide;
        private Quaternion _initRotation;

        public void Init(Transform self)
        {
            _slide = self;
            // Init must run first; the pose saved here is the zero angle.
            _initRotation = self.localRotation;
        }

        public void PaillonsRotateV2(float rotateAngle)
        {
            _slide.localRotation = _initRotation * Quaternion.AngleAxis(rotateAngle, Vector3.up);
        }
    }
}
