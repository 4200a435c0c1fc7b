// Stand-in for UnityEngine.Projector: the projection frustum (near/far clip planes, field of view, orthographic
// size), the layers it ignores and the projected material, as plain state; nothing is projected.
namespace UnityEngine
{
    public class Projector : Behaviour
    {
        public float nearClipPlane { get; set; } = 0.1f;
        public float farClipPlane { get; set; } = 100;
        public float fieldOfView { get; set; } = 60;
        public int ignoreLayers { get; set; }
        public float orthographicSize { get; set; } = 10;
        public Material material { get; set; }
    }
}
