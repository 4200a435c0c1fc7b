/*
 * Builds a charge-mark effect. It makes a child under setting.parent with the given local pose and
 * a ParticleSystem set up so that marks only appear through ChargeEffectController.Play. It also
 * adds that controller and gives it the setting's shape.
 */
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 生成静电标记特效：在父物体下建子物体，挂粒子系统与 ChargeEffectController
    /// </summary>
    public static class ChargeEffectGenerator
    {
        /// <summary>
        /// A plain settings bag; GenerateEffectController reads each field once while building.
        /// </summary>
        public class EffectSetting
        {
            public Transform parent;
            public Vector3 localPosition, localEuler, localScale;
            public EffectShape shape;
            public int maxParticles;
            /// <summary>标记大小（米）</summary>
            public float size;
            /// <summary>标记寿命（秒），-1 表示一直存在直到 Stop</summary>
            public int lifetime;

            public EffectSetting(Transform parent, Vector3 localPosition, Vector3 localEuler, Vector3 localScale,
                EffectShape shape, int maxParticles, float size, int lifetime)
            {
                this.parent = parent;
                this.localPosition = localPosition;
                this.localEuler = localEuler;
                this.localScale = localScale;
                this.shape = shape;
                this.maxParticles = maxParticles;
                this.size = size;
                this.lifetime = lifetime;
            }
        }

        public static ChargeEffectController GenerateEffectController(EffectSetting setting)
        {
            var go = new GameObject("ChargeEffect");
            // worldPositionStays false makes the local pose below relative to parent.
            go.transform.SetParent(setting.parent, false);
            go.transform.localPosition = setting.localPosition;
            go.transform.localEulerAngles = setting.localEuler;
            go.transform.localScale = setting.localScale;
            var particle = go.AddComponent<ParticleSystem>();
            particle.main.maxParticles = setting.maxParticles;
            particle.main.startSize = setting.size;
            // A start speed of 0 keeps each mark where it was emitted.
            particle.main.startSpeed = 0;
            // Any negative lifetime becomes infinity, so those marks stay until Stop. Lifetimes
            // are whole seconds only, since the field is an int.
            particle.main.startLifetime = setting.lifetime < 0 ? float.PositiveInfinity : setting.lifetime;
            particle.main.playOnAwake = false;
            // With emission off and no play on awake, only explicit Emit calls create marks.
            particle.emission.enabled = false;
            var controller = go.AddComponent<ChargeEffectController>();
            controller.SetShape(setting.shape);
            return controller;
        }
    }
}
