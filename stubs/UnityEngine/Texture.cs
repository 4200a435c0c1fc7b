// Stand-in for UnityEngine.Texture: an image asset that materials hold; the art is missing, so it has no pixels.
namespace UnityEngine
{
    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }
}
