// Stand-in for UnityEngine.LayerMask: the layer lookup by name and masks of names, over Unity's built-in layers
// and the lab's own layers "LabObject" (8) and "ProjectorObj" (9); any other name gives -1, as an unknown name does in Unity.
using System;

namespace UnityEngine
{
    public struct LayerMask
    {
        static readonly string[] s_Names = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null, "LabObject", "ProjectorObj" };

        public static int NameToLayer(string layerName) => Array.IndexOf(s_Names, layerName);

        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (var n in layerNames)
                if (NameToLayer(n) >= 0) mask |= 1 << NameToLayer(n);
            return mask;
        }
    }
}
