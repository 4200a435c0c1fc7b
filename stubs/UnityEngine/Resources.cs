// Stand-in for UnityEngine.Resources: the art is missing, so a test or lab script registers a blank placeholder
// (a GameObject, Material, Texture2D…) under a path; Load(path) gives it back, and an unregistered path gives
// null, as a missing asset does, except a material: Load<Material> of a path that nobody registered gives a blank
// placeholder material (named by the path), as the chemicals' looks name materials that the art would hold.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> s_Assets = new Dictionary<string, Object>();
        static GameObject s_Store;

        /// <summary>Registers a placeholder under an inactive store object, so it stays out of the frame loop;
        /// its Instantiate'd copies keep its own active state.</summary>
        public static void Register(string path, Object placeholder)
        {
            if (placeholder is GameObject go)
            {
                if (s_Store == null)
                {
                    s_Store = new GameObject("Resources");
                    s_Store.SetActive(false);
                }
                go.transform.SetParent(s_Store.transform, false);
            }
            s_Assets[path] = placeholder;
        }

        internal static void Clear()
        {
            s_Assets.Clear();
            s_Store = null;
        }

        public static Object Load(string path) => s_Assets.TryGetValue(path, out var asset) && asset ? asset : null;

        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) == typeof(Material) && Load(path) == null)
                Register(path, new Material(Shader.Find("Standard")) { name = path });
            return Load(path) as T;
        }
    }
}
