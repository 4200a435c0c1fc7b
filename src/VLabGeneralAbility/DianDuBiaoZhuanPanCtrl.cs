/*
 * While powered, turns a meter disc each frame about its own up axis by an angle proportional to
 * power and frame time; Init must supply the disc first.
 */
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 电度表转盘：通电且功率大于 0 时，转盘绕自身 Y 轴以与功率成正比的角速度转动
    /// </summary>
    public class DianDuBiaoZhuanPanCtrl : MonoBehaviour
    {
        // 3000 r/kWh 的电度表：每瓦 3000 * 360 / 3600000 = 0.3 度/秒
        private const float DegreesPerSecondPerWatt = 0.3f;

        private Transform _pan;

        public bool IsPowerOn { get; set; }

        public float Power { get; set; }

        public void Init(Transform pan)
        {
            _pan = pan;
        }

        void Update()
        {
            if (!IsPowerOn || Power <= 0)
                return;
            // At 100 W the disc turns 30 degrees per second. Multiplying on the right rotates it
            // about its local axis.
            _pan.localRotation = _pan.localRotation * Quaternion.AngleAxis(DegreesPerSecondPerWatt * Power * Time.deltaTime, Vector3.up);
        }
    }
}
