// Stand-in for UnityEngine.Cursor: SetCursor keeps the texture and hotspot as state (texture and hotspot are
// the stand-in's read-back); nothing is drawn.
namespace UnityEngine
{
    public static class Cursor
    {
        public static Texture2D texture { get; private set; }
        public static Vector2 hotspot { get; private set; }

        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode)
        {
            Cursor.texture = texture;
            Cursor.hotspot = hotspot;
        }
    }
}
