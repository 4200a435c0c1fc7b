/*
 * Holds lookup tables indexed by the integer value of each enum: colours and wavelengths per
 * LitColorType, base refractive indices per MediumType, and the seven-colour order used to split
 * white light. RefractiveIndex adjusts a base index for any wavelength, so different colours get
 * slightly different indices.
 */
using UnityEngine;

namespace VLabGeneralAbility.LitComp
{
    /// <summary>
    /// 光的颜色与介质：颜色表、波长表和折射率表
    /// </summary>
    public static class LitUtils
    {
        public enum LitColorType { White, Blue, Green, Orange, Purple, Red, Yellow, Violet, Gray, Cyan }

        public enum MediumType { Air, WaterSally, EvergreenPine, Glass, FaceGlass }

        /// <summary>白光分出的七色：红橙黄绿青蓝紫</summary>
        public static readonly LitColorType[] Spectrum =
        {
            LitColorType.Red, LitColorType.Orange, LitColorType.Yellow, LitColorType.Green,
            LitColorType.Cyan, LitColorType.Blue, LitColorType.Violet
        };

        // 与 LitColorType 同序
        static readonly Color[] s_Colors =
        {
            new Color(1, 1, 1), new Color(0, 0, 1), new Color(0, 1, 0), new Color(1, 0.5f, 0), new Color(0.5f, 0, 0.5f),
            new Color(1, 0, 0), new Color(1, 0.92f, 0.016f), new Color(0.56f, 0, 1), new Color(0.5f, 0.5f, 0.5f), new Color(0, 1, 1)
        };

        // 波长（微米），白光与灰光取钠黄线 0.589
        static readonly float[] s_WaveLengths = { 0.589f, 0.47f, 0.53f, 0.61f, 0.43f, 0.70f, 0.58f, 0.41f, 0.589f, 0.49f };

        // 钠黄线处的折射率，与 MediumType 同序
        static readonly float[] s_Indices = { 1f, 1.33f, 1.47f, 1.5f, 1.6f };

        /// <summary>
        /// Casting the enum to int indexes the array directly, so the arrays must stay in enum
        /// order. A value outside the enum range throws IndexOutOfRangeException.
        /// </summary>
        public static Color ToColor(LitColorType c) => s_Colors[(int)c];

        public static float WaveLength(LitColorType c) => s_WaveLengths[(int)c];

        /// <summary>
        /// 介质对波长 λ（微米）的折射率：柯西色散 n = n0 + B(1/λ² − 1/0.589²)，B = 0.0084(n0 − 1)，空气无色散
        /// </summary>
        public static float RefractiveIndex(MediumType m, float waveLength)
        {
            float n0 = s_Indices[(int)m];
            // At 0.589 the bracket is zero and n0 comes back unchanged. For Air, n0 − 1 is zero,
            // so every wavelength gives 1. Glass at red 0.70 gives 1.5 + 0.0042 × (2.041 − 2.882)
            // ≈ 1.4965, and at violet 0.41 gives 1.5 + 0.0042 × (5.949 − 2.882) ≈ 1.5129, so
            // shorter waves get the larger index.
            return n0 + 0.0084f * (n0 - 1) * (1 / (waveLength * waveLength) - 1 / (0.589f * 0.589f));
        }
    }
}
