// Stand-in for UnityEngine.Collider and BoxCollider: a marker that an object can be hit by the mouse;
// enabled, isTrigger and the box (center, size in the object's local space) as plain state; the box's world bounds.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
        public Bounds bounds => Bounds.World(transform, center, size);
    }
}
