// Stand-in for UnityEngine.CapsuleCollider: centre, radius, height and direction (0 X, 1 Y, 2 Z); its
// bounds are the capsule's box.
namespace UnityEngine
{
    public class CapsuleCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2;
        public int direction { get; set; } = 1;

        internal override Bounds LocalBox
        {
            get
            {
                Vector3 size = Vector3.one * 2 * radius;
                size[direction] = Mathf.Max(height, 2 * radius);
                return new Bounds(center, size);
            }
        }
    }
}
