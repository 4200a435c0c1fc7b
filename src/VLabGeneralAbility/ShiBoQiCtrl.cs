/*
 * Holds the knob state of a student oscilloscope and shows it in two places. The first is the spot
 * child under the screen, refreshed by ShowSpot whenever power, brightness, focus or shift
 * changes. The second is every GLine in the scene with a matching OscilloscopeCompId, rewritten
 * each frame in Update. Gain, reduction, sweep and link settings reach only the lines and the
 * computed Trace and SweepFrequency, never the spot. InitPath must find both children before
 * ShowSpot does anything.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using VLabGeneralAbility.GL_Line;

namespace VLabGeneralAbility
{
    /// <summary>
    /// J2459 型学生示波器的旋钮。InitPath 找到屏幕和光点（focus）；光点只在电源开时显示，
    /// 亮度为其透明度，聚焦与辅助聚焦偏离 0 越多光点越大，X/Y 位移为其局部 x/y。
    /// 衰减挡 0..4 = 1、10、100、1000、∞（Y 输入除以衰减倍数）；扫描范围挡 0..3 = 10~100、100~1k、1k~10k、10k~100k Hz，4 = 外X；
    /// 扫描微调 0..1 在本挡内调频率。两个旋转方法返回旋钮角度。接线（SetLinkStatus）决定 X/Y 有无输入，从而光迹为点、线或波形。
    /// 每帧把电源、亮度、位移、增益（Y 含衰减）写入 OscilloscopeCompId 相同的 GLine
    /// </summary>
    public class ShiBoQiCtrl : MonoBehaviour
    {
        public const int ExternalX = 4;
        private const float RangeStep = 30;   // 扫描范围旋钮每挡的角度
        private const float FineTurn = 270;   // 扫描微调旋钮的全程角度
        private static readonly float[] Reductions = { 1, 10, 100, 1000, float.PositiveInfinity };

        private Transform _screen, _spot;
        private Vector3 _spotScale = Vector3.one;
        /// <summary>
        /// Entries are keyed by the equipment id passed to SetLinkStatus. A later call for the same
        /// id replaces its entry, and XInput and YInput check every entry.
        /// </summary>
        private readonly Dictionary<int, (bool x, bool y, bool on)> _links = new Dictionary<int, (bool, bool, bool)>();

        public string OscilloscopeCompId { get; set; }
        public bool Power { get; private set; }
        public float Brightness { get; private set; } = 1;
        public float Focus { get; private set; }
        public float FuZhuFocus { get; private set; }
        public float XShift { get; private set; }
        public float YShift { get; private set; }
        public float XGain { get; private set; } = 1;
        public float YGain { get; private set; } = 1;
        /// <summary>衰减倍数</summary>
        public float Reduction { get; private set; } = 1;
        /// <summary>扫描范围挡（4 = 外X）</summary>
        public int SweepRange { get; private set; }
        /// <summary>扫描微调 0..1</summary>
        public float SweepFine { get; private set; }
        /// <summary>扫描频率（Hz），外X 时为 0</summary>
        public float SweepFrequency => SweepRange == ExternalX ? 0 : Mathf.Pow(10, SweepRange + 1) * (1 + 9 * SweepFine);
        public bool XInput => _links.Values.Any(l => l.x && l.on);
        public bool YInput => _links.Values.Any(l => l.y && l.on);

        /// <summary>光迹："dot" 点、"line" 线、"wave" 波形</summary>
        public string Trace
        {
            get
            {
                // Any internal sweep range deflects horizontally. In external X mode, only a
                // switched-on X link does. Example: range 4 with only a live Y link at reduction
                // 10 gives "line".
                bool x = SweepRange != ExternalX || XInput;
                // The infinite reduction step cuts the Y input, even when a Y link is live.
                bool y = YInput && !float.IsPositiveInfinity(Reduction);
                return x && y ? "wave" : x || y ? "line" : "dot";
            }
        }

        public void InitPath(string screen, string focus)
        {
            _screen = FindUtility.FindChild(transform, screen);
            _spot = FindUtility.FindChild(transform, focus);
            if (_screen == null || _spot == null)
            {
                Debug.LogError(string.Format("ShiBoQiCtrl InitPath ERROR : 找不到 {0} 或 {1}", screen, focus));
                return;
            }
            // The authored scale is kept as the base that focus enlarges.
            _spotScale = _spot.localScale;
            ShowSpot();
        }

        public void PowerClickSwitch(bool value) { Power = value; ShowSpot(); }
        public void SetBrigthness(float value) { Brightness = Mathf.Clamp01(value); ShowSpot(); }
        public void SetFocus(float value) { Focus = value; ShowSpot(); }
        public void SetFuZhuFocus(float value) { FuZhuFocus = value; ShowSpot(); }
        public void SetXShift(float value) { XShift = value; ShowSpot(); }
        public void SetYShift(float value) { YShift = value; ShowSpot(); }
        public void SetToXGain(float value) { XGain = value; }
        public void SetToYGain(float value) { YGain = value; }

        public void SetReduction(int value)
        {
            // Out-of-range steps are clamped. Example: 7 becomes 4, the infinite reduction.
            Reduction = Reductions[Mathf.Clamp(value, 0, Reductions.Length - 1)];
        }

        public float SetSaoMiaoFanWeiRotate(int value)
        {
            // Example: value 3 returns 90 degrees, and with SweepFine 0.5 the frequency is 10^4 ×
            // 5.5 = 55000 Hz. Value 9 is clamped to 4, external X with frequency 0, and returns
            // 120.
            SweepRange = Mathf.Clamp(value, 0, ExternalX);
            return SweepRange * RangeStep;
        }

        public float SetSaoMiaoWeiTiaoRotate(float value)
        {
            SweepFine = Mathf.Clamp01(value);
            // Example: 0.5 returns 135 degrees and multiplies the range's base frequency by 5.5.
            return SweepFine * FineTurn;
        }

        public void SetLinkStatus(int equip, bool xport, bool yport, bool onoff)
        {
            _links[equip] = (xport, yport, onoff);
        }

        private void ShowSpot()
        {
            if (_spot == null) return;
            _spot.gameObject.SetActive(Power);
            // Only x and y follow the shifts; the spot keeps its depth.
            _spot.localPosition = new Vector3(XShift, YShift, _spot.localPosition.z);
            // Example: Focus -0.5 and FuZhuFocus 0.2 scale the spot by 1.7. Only the distance from
            // zero counts, so the spot is smallest when both are 0.
            _spot.localScale = _spotScale * (1 + Mathf.Abs(Focus) + Mathf.Abs(FuZhuFocus));
            Renderer r = _spot.GetComponent<Renderer>();
            if (r == null || r.material == null) return;
            Color c = r.material.color;
            // Brightness is written as the alpha of the spot's material colour; the RGB channels
            // keep their current values.
            c.a = Brightness;
            r.material.color = c;
        }

        void Update()
        {
            // Without an id no line is updated, so the screen trace ignores the knobs until the id
            // is set.
            if (string.IsNullOrEmpty(OscilloscopeCompId)) return;
            foreach (GLine line in FindObjectsOfType<GLine>())
            {
                if (line.OscilloscopeCompId != OscilloscopeCompId) continue;
                line.On_Off = Power;
                line.Brightness = Brightness;
                line.Offset = new Vector3(XShift, YShift, line.Offset.z);
                // X gain is used directly, while Y gain is divided by the reduction, so the
                // infinite step gives 0. The z components of offset and gain stay as they are on
                // each line.
                line.Enhance = new Vector3(XGain, YGain / Reduction, line.Enhance.z);
            }
        }
    }
}
