// Stand-in for UnityEngine.CapsuleCollider: Unity's default capsule (radius 0.5, height 2, along y).
namespace UnityEngine
{
    public class CapsuleCollider : Collider
    {
        internal override Bounds LocalBox => new Bounds(Vector3.zero, new Vector3(1, 2, 1));
    }
}
