// Stand-in for UnityEngine.ParticleSystem: the start colour and size of its particles as plain state; nothing is emitted.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public Color startColor { get; set; } = Color.white;
        public float startSize { get; set; } = 1;
    }
}
