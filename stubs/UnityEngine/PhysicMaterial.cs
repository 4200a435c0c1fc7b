// Stand-in for UnityEngine.PhysicMaterial: a named physics material (friction and bounce are not simulated).
namespace UnityEngine
{
    public class PhysicMaterial : Object
    {
        public PhysicMaterial(string name) { this.name = name; }
    }
}
