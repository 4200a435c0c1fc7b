/*
 * Sets the main color or the emission color on the materials of each renderer under an object,
 * inactive ones included, either on every material or on one material slot.
 */
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 改材质颜色：物体及其子物体的所有渲染器；type 0 改主颜色，type 1 改自发光颜色 "_EmissionColor"
    /// </summary>
    public static class ChangeMateria
    {
        public static void ChangeColor(GameObject go, Color color, int type)
        {
            // Reading materials gives each renderer its own copies, so other objects that share
            // the material keep their color.
            foreach (var renderer in go.GetComponentsInChildren<Renderer>(true))
                foreach (var mat in renderer.materials)
                    SetColor(mat, color, type);
        }

        /// <summary>只改第 matIndex 个材质，材质不够的渲染器跳过</summary>
        public static void ChangeColor(GameObject go, int matIndex, Color color, int type)
        {
            foreach (var renderer in go.GetComponentsInChildren<Renderer>(true))
            {
                var mats = renderer.materials;
                // Example: matIndex 2 skips renderers that have one or two materials.
                if (matIndex >= 0 && matIndex < mats.Length)
                    SetColor(mats[matIndex], color, type);
            }
        }

        private static void SetColor(Material mat, Color color, int type)
        {
            // Types other than 0 and 1 change nothing; mat.color is the shader's main color.
            if (type == 0)
                mat.color = color;
            else if (type == 1)
                mat.SetColor("_EmissionColor", color);
        }
    }
}
