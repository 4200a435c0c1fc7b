// Stand-in for UnityEngine.Texture2D: a blank texture of a given size (a lab script makes one to register as art).
namespace UnityEngine
{
    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }
}
