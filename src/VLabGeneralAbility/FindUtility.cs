/*
 * Resolves child transforms by hierarchy path, and falls back to a depth-first search by name when
 * the path does not resolve.
 */
using UnityEngine;

namespace VLabGeneralAbility
{
    public static class FindUtility
    {
        /// <summary>
        /// 按路径查找子物体；路径为空返回 root；路径找不到时按名字深度优先查找
        /// </summary>
        public static Transform FindChild(Transform root, string path)
        {
            if (string.IsNullOrEmpty(path))
                return root;
            Transform t = root.Find(path);
            // The fallback searches for the whole string as one object name, so a slash path that
            // fails here only matches an object literally named that way.
            return t != null ? t : FindByName(root, path);
        }

        public static GameObject FindChildGameObject(Transform root, string path)
        {
            Transform t = FindChild(root, path);
            return t == null ? null : t.gameObject;
        }

        private static Transform FindByName(Transform root, string name)
        {
            // Each child is checked before its own descendants, and earlier children win over
            // later ones.
            foreach (Transform child in root)
            {
                if (child.name == name)
                    return child;
                Transform t = FindByName(child, name);
                if (t != null)
                    return t;
            }
            return null;
        }
    }
}
