// Stand-in for UnityEngine.Collider and BoxCollider: a marker that an object can be hit by the mouse;
// enabled, isTrigger, the material and the box (center, size in the object's local space) as plain state; the
// world bounds (AABB) that Physics tests, and ClosestPoint on them.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public PhysicMaterial sharedMaterial { get; set; }

        internal virtual Bounds LocalBox => new Bounds(Vector3.zero, Vector3.one);

        /// <summary>The world AABB of the local box's eight corners.</summary>
        public Bounds bounds
        {
            get
            {
                Bounds box = LocalBox, world = new Bounds(transform.TransformPoint(box.min), Vector3.zero);
                Vector3 e = box.extents;
                for (int i = 1; i < 8; i++)
                    world.Encapsulate(transform.TransformPoint(box.center + new Vector3((i & 1) == 0 ? -e.x : e.x, (i & 2) == 0 ? -e.y : e.y, (i & 4) == 0 ? -e.z : e.z)));
                return world;
            }
        }

        public Vector3 ClosestPoint(Vector3 position) => bounds.ClosestPoint(position);
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;

        internal override Bounds LocalBox => new Bounds(center, size);
    }
}
