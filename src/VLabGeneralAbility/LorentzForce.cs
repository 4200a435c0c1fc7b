/*
 * Draws field lines as LineRenderer children in the local XZ plane. Each line runs from the inner
 * radius to the outer one while turning around the centre by the bend multiple times 90°. Every
 * setter that changes geometry calls Layout, which destroys all lines and builds new ones with
 * fresh materials. Update scrolls each material's texture offset every frame to show the flow
 * direction.
 */
using System.Collections.Generic;
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 洛伦兹力力场：内围与外围两圆之间的电流/受力线（本地 XZ 平面），按弯曲倍数弯成螺旋弧，贴图沿飞行方向流动
    /// </summary>
    public class LorentzForce : MonoBehaviour
    {
        /// <summary>弯曲倍数为 1 时，线从内端到外端绕圆心转过的角度</summary>
        public const float BaseBendAngle = 90f;
        /// <summary>每条线的点数 - 1</summary>
        public const int Segments = 16;
        /// <summary>贴图流动速度（每秒偏移）</summary>
        public const float FlowSpeed = 1f;

        private readonly List<LineRenderer> _lines = new List<LineRenderer>();
        private float _inner, _outside, _bend, _interval = 30f;
        private bool _enable = true;

        /// <summary>true：由内向外流动；false：由外向内</summary>
        public bool Outward { get; private set; } = true;

        public void Init(float innerCircleRadius, float outsideCircleRadius)
        {
            _inner = innerCircleRadius;
            _outside = outsideCircleRadius;
            // Init resets the spacing to 30°, which gives 12 lines. The bend stays 0 unless it was
            // set earlier, so the lines start straight and radial.
            UpdateLineLayout(30f);
        }

        public void SetBendMultiple(float value)
        {
            _bend = value;
            Layout();
        }

        /// <summary>相邻两线绕圆心相隔 interval 度，共 floor(360 / interval) 条</summary>
        public void UpdateLineLayout(float interval)
        {
            _interval = interval;
            Layout();
        }

        public void SetLineOutWard(bool outward) => Outward = outward;

        public void SetAllLineEnable(bool state)
        {
            _enable = state;
            foreach (var line in _lines)
                line.enabled = state;
        }

        private void Layout()
        {
            // Destroy removes the objects only at the end of the frame, but the list is cleared
            // now, so new lines never mix with old ones.
            foreach (var line in _lines)
                Destroy(line.gameObject);
            _lines.Clear();
            // The small epsilon keeps a quotient that falls just under a whole number from losing
            // a line. An interval of 30 gives 12 lines, 45 gives 8, and 0 or a negative interval
            // gives none.
            int count = _interval > 0 ? Mathf.FloorToInt(360f / _interval + 1e-4f) : 0;
            for (int i = 0; i < count; i++)
            {
                var go = new GameObject("Line" + i);
                go.transform.SetParent(transform, false);
                var line = go.AddComponent<LineRenderer>();
                line.useWorldSpace = false;
                line.material = new Material(Shader.Find("LorentzForceLine"));
                // New lines take the stored enable state, so hiding survives a rebuild.
                line.enabled = _enable;
                line.positionCount = Segments + 1;
                for (int j = 0; j <= Segments; j++)
                {
                    float t = (float)j / Segments;
                    float r = Mathf.Lerp(_inner, _outside, t);
                    float a = (i * _interval + _bend * BaseBendAngle * t) * Mathf.Deg2Rad;
                    line.SetPosition(j, new Vector3(r * Mathf.Cos(a), 0, r * Mathf.Sin(a)));
                }
                _lines.Add(line);
            }
        }

        private void Update()
        {
            // Outward lines shift the offset negatively by FlowSpeed per second and inward lines
            // shift it positively, so the sign sets which way the texture moves.
            float step = (Outward ? -1 : 1) * FlowSpeed * Time.deltaTime;
            foreach (var line in _lines)
                line.material.mainTextureOffset += new Vector2(step, 0);
        }
    }
}
