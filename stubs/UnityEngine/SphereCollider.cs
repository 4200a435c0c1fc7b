// Stand-in for UnityEngine.SphereCollider: Unity's default sphere (radius 0.5), bounded by its cube;
// center and radius (in the object's local space) as plain state.
namespace UnityEngine
{
    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;

        internal override Bounds LocalBox => new Bounds(center, Vector3.one * (2 * radius));
    }
}
