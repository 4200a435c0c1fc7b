/*
 * Holds a smoke fill level for a container. SetGaoDu and SetTop store values clamped to 0..1. Each
 * Update moves the displayed Height toward GaoDu by at most Speed. SetColor passes its color on to
 * whatever material SetMaterial stored.
 */
using UnityEngine;

namespace Gas
{
    /// <summary>
    /// 容器（_rongqi）中的烟雾：从液面（Top，0..1）充满到高度比例 GaoDu（0 隐藏，1 顶端）；
    /// 显示高度 Height 每帧以 Speed 向 GaoDu 靠近
    /// </summary>
    public class Gas : MonoBehaviour
    {
        public GameObject _rongqi;
        public GameObject _Parent;
        public float Speed;

        public float GaoDu { get; private set; }
        public float Top { get; private set; }
        public float Height { get; private set; }
        public Material Material { get; private set; }
        public Color Color { get; private set; }

        public void Init()
        {
            GaoDu = 0;
            Top = 0;
            Height = 0;
        }

        public void SetGaoDu(float gaoDu)
        {
            GaoDu = Mathf.Clamp01(gaoDu);
        }

        public void SetTop(float top)
        {
            Top = Mathf.Clamp01(top);
        }

        public void SetMaterial(Material mat)
        {
            Material = mat;
        }

        public void SetColor(Color c)
        {
            Color = c;
            // A color set while no material exists is stored but never applied, and a later
            // SetMaterial does not apply it either.
            if (Material != null)
            {
                Material.color = c;
            }
        }

        private void Update()
        {
            // The step is per frame, not per second: with Speed 0.1, Height goes from 0 to 1 in 10
            // frames.
            Height = Mathf.MoveTowards(Height, GaoDu, Speed);
        }
    }
}
