// Stand-in for UnityEngine.Application: the streaming-assets folder, by default StreamingAssets beside the
// program (where the build copies the project's shipped data); a test or host may point it elsewhere.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public static string streamingAssetsPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
    }
}
