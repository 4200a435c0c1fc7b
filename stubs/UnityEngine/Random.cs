// Stand-in for UnityEngine.Random.
namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity's, value never reaches 1 and Range never returns max.
    /// </summary>
    public static class Random
    {
        static readonly System.Random s_Random = new System.Random();

        public static float value => (float)s_Random.NextDouble();
        public static float Range(float min, float max) => min + (max - min) * value;
    }
}
