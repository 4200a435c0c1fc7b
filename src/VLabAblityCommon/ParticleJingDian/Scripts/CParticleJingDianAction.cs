/*
 * Creates CVLabParticleJingDian objects for a path, then routes playback, emission shape, color,
 * particle count and transform calls to one of them by ID. The cache is static, so every instance
 * of this action shares the same map. An ID returned by one instance works through any other, and
 * objects stay registered because nothing here removes them. After creation, each public method
 * looks the ID up and silently does nothing, or returns null, when it is missing.
 */
namespace IxroTix
{
    using System.Collections.Generic;
    using ASETool;
    using Autofac;
    using UnityEngine;
    using VLabGeneralAbility;

    [RegisterAttribute(Singleton = false)]
    internal class CParticleJingDianAction : CommonAbilityBase, IParticleJingDianAction
    {
        /// <summary>
        /// This cache is static, unlike the per-instance maps of the other actions. A repeated ID
        /// from any instance makes Add throw in CreateParticleJingDian.
        /// </summary>
        private static Dictionary<int, CVLabParticleJingDian> _cache = new Dictionary<int, CVLabParticleJingDian>();

        public int CreateParticleJingDian(string path)
        {
            CVLabParticleJingDian particle = new CVLabParticleJingDian(GO, path);
            // Here 0, not int.MinValue, marks a failed creation, and 0 is also what the method
            // returns then, so callers test for 0.
            if (particle != null && particle.GetID() != 0)
            {
                // Unlike the other actions, no init call follows registration here.
                _cache.Add(particle.GetID(), particle);
                return particle.GetID();
            }
            return 0;
        }

        /// <summary>
        /// Returns null both for an unknown ID and whenever the object itself returns null, so
        /// callers cannot tell these cases apart.
        /// </summary>
        public ChargeEffectController GetChargeEffectController(int particleID)
        {
            CVLabParticleJingDian particle = GetItem(particleID);
            if (particle != null)
            {
                return particle.GetChargeEffectController();
            }
            return null;
        }

        /// <summary>
        /// TryGetValue leaves particle null on a miss, and that null is the value returned for an
        /// unknown ID.
        /// </summary>
        protected CVLabParticleJingDian GetItem(int particleID)
        {
            CVLabParticleJingDian particle = null;
            _cache.TryGetValue(particleID, out particle);
            return particle;
        }

        /// <summary>
        /// The count is passed through unchecked, so any limit on it is left to the particle
        /// object.
        /// </summary>
        public void Play(int particleID, int count)
        {
            CVLabParticleJingDian particle = GetItem(particleID);
            if (particle != null)
            {
                particle.Play(count);
            }
        }

        public void SetBoxEffectShape(int particleID, float x, float y, float z)
        {
            CVLabParticleJingDian particle = GetItem(particleID);
            if (particle != null)
            {
                particle.SetBoxEffectShape(x, y, z);
            }
        }

        public void SetCircleEffectShape(int particleID, float radius, float arc)
        {
            CVLabParticleJingDian particle = GetItem(particleID);
            if (particle != null)
            {
                particle.SetCircleEffectShape(radius, arc);
            }
        }

        public void SetConeEffectShape(int particleID, float angle, float radius, float length)
        {
            CVLabParticleJingDian particle = GetItem(particleID);
            if (particle != null)
            {
                particle.SetConeEffectShape(angle, radius, length);
            }
        }

        public void SetHemisphereEffectShape(int particleID, float radius)
        {
            CVLabParticleJingDian particle = GetItem(particleID);
            if (particle != null)
            {
                particle.SetHemisphereEffectShape(radius);
            }
        }

        /// <summary>
        /// The cap is forwarded as given, with no range check in this method.
        /// </summary>
        public void SetMaxParticles(int particleID, int count)
        {
            CVLabParticleJingDian particle = GetItem(particleID);
            if (particle != null)
            {
                particle.SetMaxParticles(count);
            }
        }

        public void SetColor(int particleID, Color color)
        {
            CVLabParticleJingDian particle = GetItem(particleID);
            if (particle != null)
            {
                particle.SetColor(color);
            }
        }

        /// <summary>
        /// Like SetMeshRendererEffectShape below, this forwards the path and normal offset
        /// unchanged.
        /// </summary>
        public void SetMeshEffectShape(int particleID, string meshPath, float normalOffset)
        {
            CVLabParticleJingDian particle = GetItem(particleID);
            if (particle != null)
            {
                particle.SetMeshEffectShape(meshPath, normalOffset);
            }
        }

        public void SetMeshRendererEffectShape(int particleID, string meshRendererPath, float normalOffset)
        {
            CVLabParticleJingDian particle = GetItem(particleID);
            if (particle != null)
            {
                particle.SetMeshRendererEffectShape(meshRendererPath, normalOffset);
            }
        }

        /// <summary>
        /// The three transform setters take separate x, y and z floats rather than a Vector3 and
        /// forward them unchanged.
        /// </summary>
        public void SetParticleLoacalPosition(int particleID, float x, float y, float z)
        {
            CVLabParticleJingDian particle = GetItem(particleID);
            if (particle != null)
            {
                particle.SetParticleLoacalPosition(x, y, z);
            }
        }

        public void SetParticleLocalEuler(int particleID, float x, float y, float z)
        {
            CVLabParticleJingDian particle = GetItem(particleID);
            if (particle != null)
            {
                particle.SetParticleLocalEuler(x, y, z);
            }
        }

        public void SetParticleLocalScale(int particleID, float x, float y, float z)
        {
            CVLabParticleJingDian particle = GetItem(particleID);
            if (particle != null)
            {
                particle.SetParticleLocalScale(x, y, z);
            }
        }

        public void SetSphereEffectShape(int particleID, float radius)
        {
            CVLabParticleJingDian particle = GetItem(particleID);
            if (particle != null)
            {
                particle.SetSphereEffectShape(radius);
            }
        }

        public void Stop(int particleID)
        {
            CVLabParticleJingDian particle = GetItem(particleID);
            if (particle != null)
            {
                particle.Stop();
            }
        }
    }
}
