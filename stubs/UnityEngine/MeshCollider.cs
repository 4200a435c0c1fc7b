// Stand-in for UnityEngine.MeshCollider: the mesh it collides with, as plain state.
namespace UnityEngine
{
    public class MeshCollider : Collider
    {
        public Mesh sharedMesh { get; set; }
    }
}
