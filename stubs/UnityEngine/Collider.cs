// Stand-in for UnityEngine.Collider and BoxCollider: a marker that an object can be hit by the mouse.
namespace UnityEngine
{
    public class Collider : Component { }

    public class BoxCollider : Collider { }
}
