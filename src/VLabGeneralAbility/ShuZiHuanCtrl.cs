/*
 * Turns a row of digit wheels like an odometer. Init collects the direct children, highest digit
 * first, and their starting rotations. While IsPowerOn is set, Update adds Power × seconds / 3600
 * to a fraction accumulator and moves whole counts into Num. Every assignment to Num redraws all
 * wheels from Num plus the leftover fraction.
 */
using System.Collections.Generic;
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 数字环（计数器）：子物体为各位数字轮（从高位到低位），每个数字绕自身 X 轴转 36 度；
    /// 通电时按功率累加读数（瓦时：功率(W) * 时间(s) / 3600），像里程表一样进位转动
    /// </summary>
    public class ShuZiHuanCtrl : MonoBehaviour
    {
        private const float CountsPerWattSecond = 1f / 3600f;

        private readonly List<Transform> _wheels = new List<Transform>();
        private readonly List<Quaternion> _zeroRotations = new List<Quaternion>();
        private int _num;
        private float _accumulator;

        public bool IsPowerOn { get; set; }

        public float Power { get; set; }

        public int Num
        {
            get { return _num; }
            set
            {
                _num = value;
                ShowReading();
            }
        }

        public void Init(Transform self)
        {
            _wheels.Clear();
            _zeroRotations.Clear();
            foreach (Transform wheel in self)
            {
                _wheels.Add(wheel);
                _zeroRotations.Add(wheel.localRotation);
            }
            ShowReading();
        }

        void Update()
        {
            if (!IsPowerOn)
                return;
            _accumulator += Power * Time.deltaTime * CountsPerWattSecond;
            int whole = Mathf.FloorToInt(_accumulator);
            // Only whole counts move into Num, and the fraction carries over. Example: 3600 W for
            // 0.5 s adds 0.5, which stays here until a later frame reaches 1.
            _accumulator -= whole;
            // Num is assigned every powered frame, even when whole is 0, so the wheels keep
            // rolling with the fraction.
            Num = _num + whole;
        }

        // 第 i 低位轮的位置 = 该位数字，加上其下各位将要进位（全为 9）时的小数部分
        private void ShowReading()
        {
            double reading = _num + (double)_accumulator;
            double unit = 1;
            for (int i = _wheels.Count - 1; i >= 0; i--)
            {
                double below = reading % unit;
                // Example with three wheels and reading 199.5: the lowest wheel gets 9 + 0.5. The
                // middle wheel gets 9 + (9.5 − 9) = 9.5, and the top wheel gets 1 + (99.5 − 99) =
                // 1.5. Each wheel turns only while every wheel below it is passing 9.
                double position = System.Math.Floor(reading / unit) % 10 + System.Math.Max(0, below - (unit - 1));
                // Each unit of position is 36 degrees, so one full turn covers the ten digits.
                _wheels[i].localRotation = _zeroRotations[i] * Quaternion.AngleAxis((float)(position * 36), Vector3.right);
                unit *= 10;
            }
        }
    }
}
