/*
 * Holds a powder fill level and normalized component weights, and shows or hides the object's own
 * Renderer from the level. SetLevel and SetMiniShowLevel both re-evaluate visibility at once,
 * while SetContent reads each entry's MatPath and then normalizes the ratios.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson;
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 粉末：填充高度 0..1，不高于最小显示高度时隐藏；材质为各成分 MatPath 按比例混合
    /// </summary>
    public class FenmoWrapper : MonoBehaviour
    {
        private float _miniShowLevel = 0;

        public GameObject Root { get; private set; }
        public float Level { get; private set; }
        /// <summary>
        /// The comparison is strict, so a level equal to the minimum stays hidden.
        /// </summary>
        public bool Shown { get { return Level > _miniShowLevel; } }
        public string[] MatPaths { get; private set; } = new string[0];
        public float[] Weights { get; private set; } = new float[0];
        public Dictionary<string, float> LastContent { get; set; }

        public void Init(GameObject root)
        {
            Root = root;
            // Level 0 hides the renderer unless the minimum show level is negative.
            SetLevel(0);
        }

        public void SetLevel(float level)
        {
            Level = Mathf.Clamp01(level);
            Show();
        }

        public void SetMiniShowLevel(float level)
        {
            _miniShowLevel = level;
            Show();
        }

        public void SetContent(JsonData[] datas, float[] ratios)
        {
            MatPaths = datas.Select(d => d["MatPath"].AsString).ToArray();
            UpdateContentRatios(ratios.ToList());
        }

        public void UpdateContentRatios(List<float> ratios)
        {
            float sum = ratios.Sum();
            // Each ratio is divided by the sum: [1, 3] gives [0.25, 0.75], and a sum of 0 or less
            // gives all zeros.
            Weights = ratios.Select(r => sum > 0 ? r / sum : 0).ToArray();
        }

        private void Show()
        {
            Renderer r = GetComponent<Renderer>();
            if (r != null)
            {
                r.enabled = Shown;
            }
        }
    }
}
