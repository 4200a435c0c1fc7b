// Stand-in for UnityEngine.Texture2D: a texture of a given size, blank until the code sets its pixels
// (a lab script makes one to register as art).
namespace UnityEngine
{
    public class Texture2D : Texture
    {
        Color[] m_Pixels;

        public Texture2D(int width, int height) { this.width = width; this.height = height; m_Pixels = new Color[width * height]; }

        /// <summary>Row by row from the bottom-left, as in Unity.</summary>
        public void SetPixels(Color[] colors) => m_Pixels = (Color[])colors.Clone();
        public Color GetPixel(int x, int y) => m_Pixels[y * width + x];
        public void Apply() { }   // 上传到显卡：这里没有显卡，无事可做
    }
}
