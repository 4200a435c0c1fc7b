/*
 * Colors every Renderer material under this object, caching the renderer list and, the first time
 * each material is touched, its original color. Highlight sets a steady color; Flash and FlashTime
 * make Update lerp between two colors each frame; turning off restores the cached colors and
 * empties the cache. SetNonHighlighter and UpdateVRTK_Mesh drop the cached renderer list, so the
 * next Apply collects it again.
 */
using System.Collections.Generic;
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 高亮：把物体下所有渲染器（SetNonHighlighter 指定的子节点除外）的材质颜色设为高亮色，或在两色间往复闪烁；
    /// 关闭时还原原来的颜色
    /// </summary>
    public class Highlighter : MonoBehaviour
    {
        private readonly List<string> _nonPaths = new List<string>();
        /// <summary>
        /// Holds each material's original color; an entry is written only on first touch, so
        /// repeated Apply calls during a flash never overwrite it.
        /// </summary>
        private readonly Dictionary<Material, Color> _saved = new Dictionary<Material, Color>();
        private List<Renderer> _renderers;
        private Color _color;
        private bool _flashing;
        private Color _fromColor;
        private Color _toColor;
        private float _period;
        /// <summary>
        /// Seconds since the flash started; an overTime below 0 means the flash never stops on its
        /// own.
        /// </summary>
        private float _elapsed;
        private float _overTime;

        public bool Highlighted { get; private set; }

        public void Highlight(bool isOn, Color color)
        {
            // Any running flash is stopped first, or Update would overwrite the steady color on
            // the next frame.
            _flashing = false;
            if (isOn)
                Apply(color);
            else
                Off();
        }

        /// <param name="time">闪烁周期（秒）：fromColor→toColor→fromColor</param>
        public void Flash(bool isOn, Color fromColor, Color toColor, float time)
        {
            if (isOn)
                StartFlash(fromColor, toColor, time, -1);
            else
                Off();
        }

        /// <param name="overTime">闪烁 overTime 秒后自动关闭</param>
        public void FlashTime(Color fromColor, Color toColor, float time, float overTime)
        {
            StartFlash(fromColor, toColor, time, overTime);
        }

        /// <summary>
        /// 子节点变化后重新收集渲染器
        /// </summary>
        public void UpdateVRTK_Mesh()
        {
            // The state is read before Restore, which leaves Highlighted unchanged, and an active
            // highlight is reapplied with its last color once the renderer list is rebuilt.
            bool on = Highlighted;
            Restore();
            _renderers = null;
            if (on)
                Apply(_color);
        }

        /// <summary>
        /// 设置不高亮的节点，如果未设置则高亮该节点下所有子节点
        /// </summary>
        public void SetNonHighlighter(string childPath)
        {
            _nonPaths.Add(childPath);
            UpdateVRTK_Mesh();
        }

        void Update()
        {
            if (!_flashing)
                return;
            _elapsed += Time.deltaTime;
            if (_overTime >= 0 && _elapsed >= _overTime)
            {
                Off();
                return;
            }
            // PingPong over 0..1 at twice the rate gives from→to→from in one period: with period
            // 1, 0.25 s gives the midpoint, 0.5 s gives toColor and 1 s is back at fromColor.
            Apply(Color.Lerp(_fromColor, _toColor, Mathf.PingPong(_elapsed * 2 / _period, 1)));
        }

        private void StartFlash(Color fromColor, Color toColor, float time, float overTime)
        {
            _fromColor = fromColor;
            _toColor = toColor;
            _period = time;
            _overTime = overTime;
            _elapsed = 0;
            _flashing = true;
            Apply(fromColor);
        }

        private void Apply(Color color)
        {
            if (_renderers == null)
                Collect();
            foreach (Renderer r in _renderers)
            {
                foreach (Material m in r.materials)
                {
                    if (!_saved.ContainsKey(m))
                        _saved[m] = m.color;
                    m.color = color;
                }
            }
            _color = color;
            Highlighted = true;
        }

        private void Off()
        {
            _flashing = false;
            Restore();
            Highlighted = false;
        }

        private void Restore()
        {
            foreach (KeyValuePair<Material, Color> pair in _saved)
                pair.Key.color = pair.Value;
            _saved.Clear();
        }

        private void Collect()
        {
            var excluded = new List<Renderer>();
            foreach (string path in _nonPaths)
            {
                // transform.Find follows the path exactly, with no fallback search by name, and a
                // path that does not resolve excludes nothing.
                Transform t = transform.Find(path);
                if (t != null)
                    excluded.AddRange(t.GetComponentsInChildren<Renderer>(true));
            }
            // Renderers under each excluded node, including the node's own renderer, are removed
            // from the list.
            _renderers = new List<Renderer>(GetComponentsInChildren<Renderer>(true));
            _renderers.RemoveAll(excluded.Contains);
        }
    }
}
