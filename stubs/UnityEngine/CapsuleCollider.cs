// Stand-in for UnityEngine.CapsuleCollider: a capsule (center, radius, height, axis 0/1/2 = x/y/z) as plain state.
namespace UnityEngine
{
    public class CapsuleCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2;
        public int direction { get; set; } = 1;
    }
}
