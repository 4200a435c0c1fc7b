// Stand-in for UnityEngine.MeshCollider: bounded by the box around its mesh's vertices; convex is state only.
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
    }
}
