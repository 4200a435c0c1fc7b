// Stand-in for UnityEngine.Texture: an image asset; nothing is drawn, only its size is kept.
namespace UnityEngine
{
    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }
}
