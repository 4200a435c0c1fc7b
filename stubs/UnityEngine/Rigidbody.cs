// Stand-in for UnityEngine.Rigidbody: a body that makes its colliders (on its object and children) take part in
// trigger messages, as in Unity. It is not simulated: no gravity or forces act on it;
// isKinematic and useGravity are state.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; } = true;
    }
}
