/*
 * Controls a particle system that shows charge marks at points chosen by an EffectShape. The
 * Set...EffectShape methods replace the shape, and Play stops the system and emits one mark per
 * shape point. SetColor recolours both future and live marks. The shape given by
 * ChargeEffectGenerator is used until another one is set.
 */
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 静电标记（"+/-"）特效：按当前发射器形状放出标记，直到 Stop
    /// </summary>
    public class ChargeEffectController : MonoBehaviour
    {
        private EffectShape _shape;

        /// <summary>
        /// The system is looked up on each use, so it always comes from this object.
        /// </summary>
        private ParticleSystem Particle => GetComponent<ParticleSystem>();

        internal void SetShape(EffectShape shape) => _shape = shape;

        /// <summary>放出 min(count, 最大数) 个标记</summary>
        public void Play(int count, bool loop)
        {
            ParticleSystem ps = Particle;
            // Stopping first lets the loop flag change before playback restarts.
            ps.Stop();
            ps.main.loop = loop;
            ps.Play();
            // Example: a count of 500 with 200 as the maximum emits 200. The shape is asked for
            // point i of n, so it can spread the points out.
            int n = Mathf.Min(count, ps.main.maxParticles);
            for (int i = 0; i < n; i++)
                ps.Emit(new ParticleSystem.EmitParams { position = _shape.GetPoint(i, n) }, 1);
        }

        public void Stop() => Particle.Stop();

        public void SetMaxParticles(int count) => Particle.main.maxParticles = count;

        public void SetColor(Color color)
        {
            ParticleSystem ps = Particle;
            ps.main.startColor = color;
            // Live marks keep the color they were born with, so each one is rewritten here;
            // startColor alone only affects new marks.
            var marks = new ParticleSystem.Particle[ps.particleCount];
            int n = ps.GetParticles(marks);
            for (int i = 0; i < n; i++)
                marks[i].startColor = color;
            ps.SetParticles(marks, n);
        }

        public void SetBoxEffectShape(Vector3 size) => _shape = new BoxEffectShape(size);
        public void SetSphereEffectShape(float r) => _shape = new SphereEffectShape(r);
        public void SetHemisphereEffectShape(float r) => _shape = new HemisphereEffectShape(r);
        public void SetConeEffectShape(float angle, float radius, float length) => _shape = new ConeEffectShape(angle, radius, length);
        public void SetMeshEffectShape(Mesh mesh, float normalOffset) => _shape = new MeshEffectShape(mesh.vertices, mesh.normals, normalOffset);
        public void SetCircleEffectShape(float radius, float arcDeg) => _shape = new CircleEffectShape(radius, arcDeg);

        /// <summary>网格渲染器所在物体的网格，换算到本特效的本地空间</summary>
        public void SetMeshRendererEffectShape(GameObject go, float normalOffset)
        {
            MeshFilter filter = go.GetComponent<MeshFilter>();
            Mesh mesh = filter == null ? null : filter.sharedMesh;
            if (mesh == null)
                return;
            var vertices = new Vector3[mesh.vertices.Length];
            var normals = new Vector3[mesh.normals.Length];
            // Mesh points go from go's local space through world space into this effect's local
            // space, so the marks sit on the mesh wherever both objects are.
            for (int i = 0; i < vertices.Length; i++)
                vertices[i] = transform.InverseTransformPoint(go.transform.TransformPoint(mesh.vertices[i]));
            for (int i = 0; i < normals.Length; i++)
                normals[i] = transform.InverseTransformPoint(go.transform.TransformPoint(mesh.vertices[i] + mesh.normals[i])) - vertices[i];
            _shape = new MeshEffectShape(vertices, normals, normalOffset);
        }

        public void SetParticleLoacalPosition(Vector3 position) => transform.localPosition = position;
        public void SetParticleLocalEuler(Vector3 euler) => transform.localEulerAngles = euler;
        public void SetParticleLocalScale(Vector3 scale) => transform.localScale = scale;
    }
}
