// Stand-in for UnityEngine.MeshCollider: bounded by the box around its mesh's vertices; convex is state only;
// ray queries against the mesh's triangles (front faces only, as Unity).
namespace UnityEngine
{
    public class MeshCollider : Collider
    {
        public Mesh sharedMesh { get; set; }
        public bool convex { get; set; }

        internal override Bounds LocalBox
        {
            get
            {
                if (sharedMesh == null || sharedMesh.vertexCount == 0) return new Bounds();
                var b = new Bounds(sharedMesh.vertices[0], Vector3.zero);
                foreach (Vector3 v in sharedMesh.vertices) b.Encapsulate(v);
                return b;
            }
        }

        /// <summary>
        /// The triangles are tested even when convex is set. Unity casts against the mesh's convex
        /// hull in that case.
        /// </summary>
        public override bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            if (sharedMesh == null) return false;
            ToLocal(ray, out Vector3 o, out Vector3 d);
            Vector3[] v = sharedMesh.vertices;
            int[] tri = sharedMesh.triangles;
            float best = maxDistance;
            Vector3 normal = Vector3.zero;
            bool found = false;
            for (int i = 0; i + 2 < tri.Length; i += 3)
            {
                Vector3 a = v[tri[i]], e1 = v[tri[i + 1]] - a, e2 = v[tri[i + 2]] - a;
                Vector3 n = Vector3.Cross(e1, e2);
                if (Vector3.Dot(n, d) >= 0) continue;
                // Möller–Trumbore
                Vector3 p = Vector3.Cross(d, e2);
                float det = Vector3.Dot(e1, p);
                Vector3 s = o - a;
                float u = Vector3.Dot(s, p) / det;
                if (u < 0 || u > 1) continue;
                Vector3 q = Vector3.Cross(s, e1);
                float w = Vector3.Dot(d, q) / det;
                if (w < 0 || u + w > 1) continue;
                float t = Vector3.Dot(e2, q) / det;
                if (t >= 0 && t <= best) { best = t; normal = n; found = true; }
            }
            if (!found) return false;
            hitInfo = Hit(ray, best, normal);
            return true;
        }
    }
}
