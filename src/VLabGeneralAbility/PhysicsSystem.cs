/*
 * Makes a child ParticleSystem sticky. Its built-in collision module is switched to World with no
 * bounce, and its dampen is set from Friction. Each LateUpdate, any live particle that lies within
 * half its size of a chosen target collider also has its velocity scaled down. SetSystemStatus
 * turns the collision module on or off and reports the same flag to BulletPhysics.SetRegion.
 * TryGetBounds gives the world box around the current particles.
 */
using System.Linq;
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 粒子碰撞系统：子物体上的粒子系统与碰撞体碰撞、粘连，并作为一个 Bullet 区域登记
    /// </summary>
    public class PhysicsSystem : MonoBehaviour
    {
        /// <summary>碰撞类型：Bullet 只碰登记的 Bullet 物体，World 碰所有碰撞体，Body 碰带刚体的碰撞体</summary>
        public enum CollisionType { Bullet, World, Body }

        private ParticleSystem _particle;
        private CollisionType _type;
        private bool _on;

        public bool InitPhysicsSystem(string path, int type, float Friction)
        {
            Transform t = FindUtility.FindChild(transform, path);
            _particle = t == null ? null : t.GetComponent<ParticleSystem>();
            if (_particle == null)
            {
                Debug.LogError("PhysicsSystem: no ParticleSystem at " + path);
                return false;
            }
            // The int maps in enum order: 0 Bullet, 1 World, 2 Body. It only picks the targets for
            // the manual pass in LateUpdate; the built-in module below is World in every case.
            _type = (CollisionType)type;
            // 粘连程度：碰撞后保留 (1 - Friction) 的速度，不反弹
            _particle.collision.type = ParticleSystemCollisionType.World;
            // Friction is clamped to 0..1. Example: 0.3 leaves particles that touch a target with
            // 0.7 of their speed each frame.
            _particle.collision.dampen = Mathf.Clamp01(Friction);
            _particle.collision.bounce = 0;
            SetSystemStatus(true);
            return true;
        }

        public void SetSystemStatus(bool onoff)
        {
            // The system only counts as on when a particle system was found, so calling this
            // before a successful InitPhysicsSystem registers it as off.
            _on = onoff && _particle != null;
            if (_particle != null)
                _particle.collision.enabled = _on;
            BulletPhysics.SetRegion(this, _on);
        }

        /// <summary>
        /// Besides the flag, the component, its object and the particle object must all be active,
        /// so a hidden emitter stops damping without being unregistered.
        /// </summary>
        internal bool IsOn() => _on && enabled && gameObject.activeInHierarchy && _particle != null && _particle.gameObject.activeInHierarchy;

        /// <summary>区域 = 存活粒子（含大小）的世界包围盒；没有粒子时为空</summary>
        public bool TryGetBounds(out Bounds bounds)
        {
            bounds = default;
            // With no particle system or no live particles, the array is empty and GetParticles is
            // skipped, so the result is false with default bounds.
            var ps = new ParticleSystem.Particle[_particle == null ? 0 : _particle.particleCount];
            int n = ps.Length == 0 ? 0 : _particle.GetParticles(ps);
            for (int i = 0; i < n; i++)
            {
                // Each particle counts as a cube whose edge is its startSize, centred on its world
                // position. The first cube seeds the box and the rest are merged into it.
                var b = new Bounds(_particle.transform.TransformPoint(ps[i].position), Vector3.one * ps[i].startSize);
                if (i == 0) bounds = b;
                else { bounds.Encapsulate(b.min); bounds.Encapsulate(b.max); }
            }
            return n > 0;
        }

        private void LateUpdate()
        {
            if (!IsOn())
                return;
            // Bullet uses the colliders exposed by BulletPhysics.Bodies. World takes every enabled
            // collider in the scene, and Body takes only enabled ones that carry a Rigidbody.
            // Colliders under this object are always excluded, so the emitter does not stick to
            // itself.
            var targets = (_type == CollisionType.Bullet ? BulletPhysics.Bodies
                : FindObjectsOfType<Collider>().Where(c => c.enabled && (_type == CollisionType.World || c.GetComponent<Rigidbody>() != null)))
                .Where(c => !c.transform.IsChildOf(transform)).Select(c => c.bounds).ToList();
            var ps = new ParticleSystem.Particle[_particle.particleCount];
            int n = _particle.GetParticles(ps);
            // The dampen read back here is the clamped Friction set in InitPhysicsSystem.
            float keep = 1 - _particle.collision.dampen.constant;
            for (int i = 0; i < n; i++)
            {
                Vector3 p = _particle.transform.TransformPoint(ps[i].position);
                // A particle touches when its squared distance to a collider's bounds is at most
                // (startSize/2)². Example: size 0.2 gives radius 0.1 and threshold 0.01.
                if (targets.Any(b => b.SqrDistance(p) <= ps[i].startSize * ps[i].startSize * 0.25f))
                    ps[i].velocity *= keep;
            }
            // The edited copies must be written back, or the velocity changes are lost.
            _particle.SetParticles(ps, n);
        }
    }
}
