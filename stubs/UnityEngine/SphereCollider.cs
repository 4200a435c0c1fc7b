// Stand-in for UnityEngine.SphereCollider: Unity's default sphere (radius 0.5), bounded by the unit cube.
namespace UnityEngine
{
    public class SphereCollider : Collider { }
}
