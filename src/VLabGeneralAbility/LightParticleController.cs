/*
 * Changes a glow effect object: the particle start colour and size, the colour of its own
 * renderer, and its visibility. Init must supply the effect before the other calls.
 */
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 灯泡的发光特效：特效下所有粒子系统的颜色、大小，特效渲染器材质的颜色，以及特效的显隐
    /// </summary>
    public class LightParticleController : MonoBehaviour
    {
        GameObject effect;

        public void Init(GameObject effect)
        {
            this.effect = effect;
        }

        public void ChangeParticleColor(Color color)
        {
            // Passing true includes particle systems on inactive children, so a hidden effect
            // keeps its colour when it is shown again.
            foreach (var ps in effect.GetComponentsInChildren<ParticleSystem>(true)) ps.startColor = color;
            Renderer r = effect.GetComponent<Renderer>();
            if (r != null) r.material.color = color;
        }

        public void ChangeParticleSize(float size)
        {
            foreach (var ps in effect.GetComponentsInChildren<ParticleSystem>(true)) ps.startSize = size;
        }

        public void SetParticleActive(bool isActive)
        {
            effect.SetActive(isActive);
        }
    }
}
