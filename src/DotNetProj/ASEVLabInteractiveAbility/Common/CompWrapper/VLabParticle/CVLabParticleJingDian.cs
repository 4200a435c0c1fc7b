/*
 * Builds a ChargeEffectController under a child of a given root object and forwards playback,
 * colour, emitter shape and transform settings to it. The constructor finds the child by path and
 * generates the controller with a zero-radius sphere shape. It also keeps the root so that the
 * mesh-based shape setters can resolve their own paths later. When the root is null or the child
 * is missing, no controller is created, every forwarding method does nothing, and GetID returns 0.
 */
using UnityEngine;
using VLabGeneralAbility;

namespace IxroTix
{
    class CVLabParticleJingDian
    {
        /// <summary>
        /// Set whenever the constructor gets a non-null object, even if the child lookup then
        /// fails; only the two mesh shape setters read it, and they resolve their paths from here
        /// rather than from particleParent.
        /// </summary>
        private GameObject rootObject;
        private GameObject particleParent;
        private ChargeEffectController chargeEffect;

        /// <summary>
        /// 静电粒子基本构造
        /// </summary>
        /// <param name="gameObject"></param>
        /// <param name="path"></param>
        public CVLabParticleJingDian(GameObject gameObject, string path)
        {
            if (gameObject != null)
            {
                rootObject = gameObject;
                particleParent = FindUtility.FindChildGameObject(gameObject.transform, path);
                // Returning here leaves chargeEffect null, which turns every later setter and Play
                // into a no-op.
                if (particleParent == null)
                    return;
                // 初始化特效发射器形状设置
                SphereEffectShape _shapeSetting = new SphereEffectShape(0.0f);
                // The generated effect is attached to particleParent's transform and starts with
                // the zero-radius sphere shape built above; a later Set...EffectShape call
                // replaces that shape.
                ChargeEffectGenerator.EffectSetting setting =
                    new ChargeEffectGenerator.EffectSetting(particleParent.transform, Vector3.zero, Vector3.zero, Vector3.one, _shapeSetting, 36, 0.016f, -1);

                chargeEffect = ChargeEffectGenerator.GenerateEffectController(setting);
            }
        }
        /// <summary>
        /// 获取静电效果
        /// </summary>
        /// <returns></returns>
        public ChargeEffectController GetChargeEffectController()
        {
            return chargeEffect;
        }
        public int GetID()
        {
            // Falls back to 0 when no controller exists, so an ID of 0 means this wrapper has
            // nothing to drive.
            return chargeEffect!=null? chargeEffect.GetInstanceID():0;
        }
        public void Play(int count)
        {
            if (chargeEffect != null) chargeEffect.Play(count, false);
        }
        public void Stop()
        {
            if (chargeEffect != null) chargeEffect.Stop();
        }
        public void SetMaxParticles(int count)
        {
            if (chargeEffect != null) chargeEffect.SetMaxParticles(count);
        }
        public void SetColor(Color color)
        {
            if (chargeEffect != null) chargeEffect.SetColor(color);
        }
        public void SetBoxEffectShape(float x, float y, float z)
        {
            if (chargeEffect != null) chargeEffect.SetBoxEffectShape(new Vector3(x, y, z));
        }
        public void SetSphereEffectShape(float radius)
        {
            if (chargeEffect != null) chargeEffect.SetSphereEffectShape(radius);
        }
        public void SetHemisphereEffectShape(float radius)
        {
            if (chargeEffect != null) chargeEffect.SetHemisphereEffectShape(radius);
        }
        public void SetConeEffectShape(float angle, float radius, float length)
        {
            if (chargeEffect != null) chargeEffect.SetConeEffectShape(angle, radius, length);
        }

        /// <summary>
        /// meshPath is searched under the root object, not under the particle parent; a missing
        /// child or missing MeshFilter makes the call return silently without touching the current
        /// shape.
        /// </summary>
        public void SetMeshEffectShape(string meshPath, float normalOffset)
        {
            if (rootObject != null)
            {
                Transform searchInTransform = FindUtility.FindChild(rootObject.transform, meshPath);
                if (searchInTransform == null)
                    return;
                MeshFilter meshFilter = searchInTransform.gameObject.GetComponent<MeshFilter>();
                if (meshFilter != null && chargeEffect != null)
                {
                    // Reading MeshFilter.mesh in Unity gives that filter its own mesh instance
                    // instead of the shared asset.
                    chargeEffect.SetMeshEffectShape(meshFilter.mesh, normalOffset);
                }
            }
        }
        /// <summary>
        /// Unlike SetMeshEffectShape, this passes the found GameObject itself to the controller,
        /// and there is no MeshFilter check here.
        /// </summary>
        public void SetMeshRendererEffectShape(string meshRendererPath, float normalOffset)
        {
            if (rootObject != null)
            {
                GameObject go = FindUtility.FindChildGameObject(rootObject.transform,
                                                                            meshRendererPath);
                if (go != null && chargeEffect != null)
                {
                    chargeEffect.SetMeshRendererEffectShape(go, normalOffset);
                }
            }
        }

        public void SetCircleEffectShape(float radius, float arc)
        {
            if (chargeEffect != null)
            {
                chargeEffect.SetCircleEffectShape(radius, arc);
            }
        }
        /// <summary>
        /// The three floats are packed into one Vector3 and passed through unchanged; the Euler and
        /// scale setters below work the same way.
        /// </summary>
        public void SetParticleLoacalPosition(float x, float y, float z)
        {
            if (chargeEffect != null) chargeEffect.SetParticleLoacalPosition(new Vector3(x, y, z));
        }
        public void SetParticleLocalEuler(float x, float y, float z)
        {
            if (chargeEffect != null) chargeEffect.SetParticleLocalEuler(new Vector3(x, y, z));
        }
        public void SetParticleLocalScale(float x, float y, float z)
        {
            if (chargeEffect != null) chargeEffect.SetParticleLocalScale(new Vector3(x, y, z));
        }
    }
}
