/*
 * Animates a water interference demo. InitWater finds the water surface, both balls, the bar, the
 * demo object and the camera, and records rest heights, so it must run before SetStatus or
 * GetHeight. SetStatus sets power, the two balls and demo mode, and SetHzValue sets the frequency.
 * While power is on, Update advances one shared phase each frame and Place moves the bar and
 * enabled balls by it. GetHeight reads the same phase, so sampled surface heights stay in step
 * with the moving sources.
 */
using System;
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 水波干涉演示仪：电源打开后振动条与开启的左右小球按 y = y0 + A·sin(2π·f·t) 上下振动，
    /// 水面高度 h(p) = 水面 y + Σ A·sin(2π·f·t − k·r)/(1 + r)（r 为到开启小球的水平距离，k = 2π·f/v）；关电源则都静止。
    /// 演示模式显示演示图样，并把相机的可见层从 layer1 换成 layer2（关闭时换回）。
    /// </summary>
    public class WaterInterfereCtrl : MonoBehaviour
    {
        private const float Amplitude = 0.01f;   // 振幅 m
        private const float WaveSpeed = 0.25f;   // 水波波速 m/s

        private Transform _water;
        private Transform _ballL;
        private Transform _ballR;
        private Transform _bar;
        private GameObject _demo;
        private Camera _camera;
        private int _layer1;
        private int _layer2;
        /// <summary>
        /// Rest local heights are read once in InitWater. Place always writes the rest height plus
        /// the current offset, so offsets never pile up across frames.
        /// </summary>
        private float _y0L, _y0R, _y0M;
        private bool _power, _lBall, _rBall;
        private float _hz;
        /// <summary>
        /// The accumulated phase in radians, built from 2π·f·Δt each frame. The bar, the balls and
        /// GetHeight all share it.
        /// </summary>
        private float _phase;

        public void InitWater(string path, string nameL, string nameR, string waterYS, string nameM, string mainCamera, string layer1, string layer2)
        {
            _water = FindUtility.FindChild(transform, path);
            _ballL = FindUtility.FindChild(transform, nameL);
            _ballR = FindUtility.FindChild(transform, nameR);
            _bar = FindUtility.FindChild(transform, nameM);
            _demo = FindUtility.FindChildGameObject(transform, waterYS);
            GameObject cam = GameObject.Find(mainCamera);
            _camera = cam == null ? null : cam.GetComponent<Camera>();
            _layer1 = LayerMask.NameToLayer(layer1);
            _layer2 = LayerMask.NameToLayer(layer2);
            _y0L = _ballL.localPosition.y;
            _y0R = _ballR.localPosition.y;
            _y0M = _bar.localPosition.y;
        }

        public void SetStatus(bool power, bool lBall, bool rBall, bool demo)
        {
            // Only an off-to-on switch restarts the phase at zero. Calling SetStatus again while
            // power is on keeps the motion continuous.
            if (power && !_power)
                _phase = 0;
            _power = power;
            _lBall = lBall;
            _rBall = rBall;
            if (_demo != null)
                _demo.SetActive(demo);
            if (_camera != null)
            {
                int from = demo ? _layer1 : _layer2, to = demo ? _layer2 : _layer1;
                // Example with layer1 = 8, layer2 = 9 and demo on: bit 8 is cleared and bit 9 is
                // set. With demo off the reverse happens, and other bits are left as they were.
                _camera.cullingMask = (_camera.cullingMask & ~(1 << from)) | (1 << to);
            }
            Place();
        }

        public void SetHzValue(float hz)
        {
            _hz = hz;
        }

        /// <summary>水面上 p 点（世界坐标）此刻的高度（世界 y）</summary>
        public float GetHeight(Vector3 p)
        {
            // Example: f = 1 Hz gives k = 2π/0.25 ≈ 25.1 rad per metre, so the wavelength is 0.25
            // m.
            float k = 2 * Mathf.PI * _hz / WaveSpeed, h = _water.position.y;
            if (!_power)
                return h;
            if (_lBall)
                h += Wave(_ballL, p, k);
            if (_rBall)
                h += Wave(_ballR, p, k);
            return h;
        }

        private float Wave(Transform ball, Vector3 p, float k)
        {
            Vector3 d = p - ball.position;
            float r = (float)Math.Sqrt(d.x * d.x + d.z * d.z);
            // Only horizontal distance counts. Because of the 1/(1 + r) factor, the amplitude is
            // 0.01 at the ball and half of that 1 m away.
            return Amplitude * Mathf.Sin(_phase - k * r) / (1 + r);
        }

        private void Update()
        {
            if (!_power)
                return;
            // Adding 2π·f·Δt each frame, rather than computing 2π·f·t, keeps the phase continuous
            // when SetHzValue changes the frequency mid-run.
            _phase += 2 * Mathf.PI * _hz * Time.deltaTime;
            Place();
        }

        // 振动条与小球的位置：电源开时按当前相位振动，否则回到静止位置
        private void Place()
        {
            // With power off the offset is zero, so every part returns to its recorded rest
            // height.
            float s = _power ? Amplitude * Mathf.Sin(_phase) : 0;
            SetY(_bar, _y0M + s);
            SetY(_ballL, _y0L + (_lBall ? s : 0));
            SetY(_ballR, _y0R + (_rBall ? s : 0));
        }

        private static void SetY(Transform t, float y)
        {
            Vector3 p = t.localPosition;
            t.localPosition = new Vector3(p.x, y, p.z);
        }
    }
}
