using UnityEngine;

namespace NDVLab.LabFramework
{
    public static class ResourceHelper
    {
        /// <summary>
        /// 按 Resources 路径加载资源，没有时为 null
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            return Resources.Load<T>(path);
        }
    }
}
