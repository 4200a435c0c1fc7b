// Stand-in for UnityEngine.GL, the immediate-mode drawing calls: nothing is drawn, so each call does nothing.
namespace UnityEngine
{
    public static class GL
    {
        public const int LINES = 1;

        public static void Begin(int mode) { }
        public static void End() { }
        public static void Color(Color c) { }
        public static void Vertex(Vector3 v) { }
    }
}
