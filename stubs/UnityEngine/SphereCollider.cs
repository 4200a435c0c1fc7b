// Stand-in for UnityEngine.SphereCollider: centre and radius; its bounds are the sphere's box.
namespace UnityEngine
{
    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;

        internal override Bounds LocalBox => new Bounds(center, Vector3.one * 2 * radius);
    }
}
