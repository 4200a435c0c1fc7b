// Stand-in for UnityEngine.Texture2D: a blank texture of a given size (the placeholder for missing art).
namespace UnityEngine
{
    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }
}
