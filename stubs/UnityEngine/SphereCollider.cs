// Stand-in for UnityEngine.SphereCollider: a sphere (center, radius in the object's local space) as plain state.
namespace UnityEngine
{
    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
    }
}
