// Stand-in for UnityEngine.Rigidbody: whether the body is kinematic and feels gravity, as state.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; } = true;
    }
}
