/*
 * Colours a lamp. Init gathers every Renderer under the given transform, inactive ones included.
 * SetColor writes one colour to each renderer's material colour and to its _EmissionColor; before
 * Init, SetColor does nothing.
 */
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 指示灯：Init 收集灯下的所有 Renderer；SetColor 设其材质颜色和自发光颜色（黑色即熄灭）
    /// </summary>
    public class ZhiShiDengDisplay : MonoBehaviour
    {
        private Renderer[] _renderers = new Renderer[0];

        public void Init(Transform lamp)
        {
            _renderers = lamp.GetComponentsInChildren<Renderer>(true);
        }

        public void SetColor(Color color)
        {
            foreach (Renderer r in _renderers)
            {
                r.material.color = color;
                r.material.SetColor("_EmissionColor", color);
            }
        }
    }
}
