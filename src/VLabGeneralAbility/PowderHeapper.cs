/*
 * Scales a powder pile with its mass and keeps normalised texture-mix weights. Init captures the
 * current scale as the full size and empties the pile. SetPowderHeapperValue then sets scale and
 * visibility, and SetTexture and UpdateRatios store per-component texture paths and weights for
 * other code to read.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson;
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>粉末堆的形状</summary>
    public enum PowderHeapperType { Cone }

    /// <summary>
    /// 粉末堆：大小随质量增长（体积与质量成正比，FullMass 时为原大小，质量为 0 时隐藏）；
    /// 贴图为各成分 TexturePath 按比例混合
    /// </summary>
    public class PowderHeapper : MonoBehaviour
    {
        public float FullMass = 10f;

        private Vector3 _fullScale;

        public GameObject Root { get; private set; }
        public PowderHeapperType Type { get; private set; }
        public double Mass { get; private set; }
        public string[] TexturePaths { get; private set; } = new string[0];
        public float[] Weights { get; private set; } = new float[0];
        public Dictionary<string, float> LastContent { get; set; }

        public void Init(GameObject root, PowderHeapperType type)
        {
            Root = root;
            Type = type;
            // The full scale is read here, so Init must run before any mass is set, or the pile
            // scales from zero.
            _fullScale = transform.localScale;
            SetPowderHeapperValue(0);
        }

        public void SetPowderHeapperValue(double mass)
        {
            Mass = mass;
            // The cube root keeps volume proportional to mass. Example: mass 1.25 with FullMass 10
            // gives ratio 0.125 and scale factor 0.5. Masses above FullMass stay at full size, and
            // zero or negative masses give scale 0.
            transform.localScale = _fullScale * Mathf.Pow(Mathf.Clamp01((float)(mass / FullMass)), 1f / 3f);
            Renderer r = GetComponent<Renderer>();
            if (r != null)
            {
                // Hiding the renderer at zero mass keeps a zero-scale pile out of rendering.
                r.enabled = mass > 0;
            }
        }

        public void SetTexture(JsonData[] datas, float[] ratios)
        {
            // Every entry must have a TexturePath string; paths stay in the same order as the
            // ratios.
            TexturePaths = datas.Select(d => d["TexturePath"].AsString).ToArray();
            UpdateRatios(datas, ratios);
        }

        public void UpdateRatios(JsonData[] datas, float[] ratios)
        {
            float sum = ratios.Sum();
            // Ratios are normalised to sum to 1. Example: [1, 3] gives [0.25, 0.75]. If the ratios
            // sum to zero or less, all weights are 0.
            Weights = ratios.Select(v => sum > 0 ? v / sum : 0).ToArray();
        }
    }
}
