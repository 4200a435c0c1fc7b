/*
 * Loads typed assets from Resources under a fixed folder prefix. Bundle "Chem" with name "Beaker"
 * loads "Chem/Beaker", and an absent asset gives null. Dispose releases nothing.
 */
using System;
using UnityEngine;

namespace NDVLab
{
    /// <summary>
    /// 资源包读取：此处资源包即 Resources 下同名的文件夹
    /// </summary>
    public class ElementAssetLoader : IDisposable
    {
        private readonly string _bundle;

        public ElementAssetLoader(string bundle)
        {
            _bundle = bundle;
        }

        public T LoadAsset<T>(string name) where T : UnityEngine.Object
        {
            return Resources.Load<T>(_bundle + "/" + name);
        }

        public void Dispose()
        {
        }
    }
}
