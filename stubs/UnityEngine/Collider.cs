// Stand-in for UnityEngine.Collider and BoxCollider: marks an object as hit by the mouse; enabled, isTrigger and
// the box (center, size in the object's local space) as state; its world bounds (an axis-aligned box) take part
// in the trigger messages of the frame loop.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }

        /// <summary>The world axis-aligned box around the collider's local box.</summary>
        public Bounds bounds
        {
            get
            {
                Bounds local = LocalBounds;
                var world = new Bounds(transform.TransformPoint(local.min), Vector3.zero);
                for (int i = 1; i < 8; i++)
                {
                    Vector3 corner = new Vector3((i & 1) == 0 ? local.min.x : local.max.x,
                        (i & 2) == 0 ? local.min.y : local.max.y, (i & 4) == 0 ? local.min.z : local.max.z);
                    world.Encapsulate(transform.TransformPoint(corner));
                }
                return world;
            }
        }

        // The collider's box in its object's own space: Unity's default shapes fit in a unit cube.
        internal virtual Bounds LocalBounds => new Bounds(Vector3.zero, Vector3.one);
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;

        internal override Bounds LocalBounds => new Bounds(center, size);
    }
}
