// Stand-in for UnityEngine.Texture2D: a texture without pixels (the art is missing).
namespace UnityEngine
{
    public class Texture2D : Object
    {
    }
}
