// Stand-in for UnityEngine.Projector: projects a material onto what lies in its frustum. Here its settings
// are plain state that the code sets and reads back; nothing is drawn.
namespace UnityEngine
{
    public class Projector : Behaviour
    {
        public Material material { get; set; }
        public float orthographicSize { get; set; } = 10;
        public float farClipPlane { get; set; } = 100;
    }
}
