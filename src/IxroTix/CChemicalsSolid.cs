/*
 * Creates an instance of a prefab by resource name and can place it under a child of another
 * object, with its local transform reset. Loaded prefabs are kept in a static cache shared by all
 * instances, so each name is read once and later constructions only clone it. GetFullPath joins
 * the stored parent path with the instance name, so SetParentPath and SetName both shape its
 * result.
 */
using NDVLab.LabFramework;
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace IxroTix
{
    public class CChemicalsSolid
    {
        /// <summary>
        /// 获取内部GameObject
        /// </summary>
        private GameObject SolidGo;
        public UnityEngine.GameObject InternalGameObject
        {
            get
            {
                return SolidGo;
            }
        }

        /// <summary>
        /// Keyed by the resource name as passed in; it holds loaded prefab assets, not instances.
        /// Failed loads are not stored, so they are retried on the next construction.
        /// </summary>
        private static Dictionary<string, GameObject> gPrefabCache = new Dictionary<string, GameObject>();

        private string ParentPath = string.Empty;
        public string GetFullPath()
        {
            if (this.InternalGameObject)
            {
                // E.g. parent path Table/Rack and name Salt give Table/Rack/Salt; with no parent
                // path set, the result is /Salt.
                return this.ParentPath + "/" + this.InternalGameObject.name;
            }
            else
            {
                return string.Empty;
            }
        }

        public int GetID()
        {
            return SolidGo.GetInstanceID();
        }


        /// <summary>
        /// The chained constructor loads and instantiates first. If parentPath is not found under
        /// _go, the instance stays where it was created and ParentPath stays empty.
        /// </summary>
        public CChemicalsSolid(GameObject _go, string parentPath, string resourceName) : this(resourceName)
        {
            if (this.InternalGameObject != null)
            {
                Transform t = _go.transform.Find(parentPath);
                if (t != null)
                {
                    //改变父对象
                    this.InternalGameObject.transform.SetParent(t);
                    this.SetParentPath(parentPath);
                    //位置角度缩放初始化
                    this.InternalGameObject.transform.localPosition = Vector3.zero;
                    this.InternalGameObject.transform.localEulerAngles = Vector3.zero;
                    this.InternalGameObject.transform.localScale = Vector3.one;
                }
            }
        }


        /// <summary>
        /// Throws InvalidDataException when the resource cannot be loaded, so a constructed object
        /// holds an instance.
        /// </summary>
        public CChemicalsSolid(string resourceName)
        {
            GameObject go = null;
            if (gPrefabCache.TryGetValue(resourceName, out go))
            {
                SolidGo = GameObject.Instantiate(go);
            }
            else
            {
                go = LoadPrefabInRes(resourceName);
                if (go != null)
                {
                    gPrefabCache.Add(resourceName, go);
                    SolidGo = GameObject.Instantiate(go);
                }
                else
                {
                    throw new InvalidDataException(string.Format("Resource {0} not Found", resourceName));
                }
            }
        }

        public void SetName(string name)
        {
            if (this.InternalGameObject) this.InternalGameObject.name = name;
        }

        public void Destroy()
        {
            if (SolidGo)
            {
                // Only the clone is destroyed; the cached prefab remains for later constructions.
                UnityEngine.Object.DestroyImmediate(SolidGo);
            }
        }

        public void SetParentPath(string parentPath)
        {
            ParentPath = parentPath;
        }
        #region LoadPrefabInRes
        /// <summary>
        /// 如果从内存取不到该Go，则该函数被调用，从硬盘中读取该go
        /// </summary>
        /// <param name="PrefabName"></param>
        /// <returns></returns>
        private GameObject LoadPrefabInRes(string PrefabName)
        {
            GameObject _go = null;
            // The IVLabCommon setting resolved from the Autofac container decides between
            // Resources and the asset loader.
            bool userResource = Autofac.ResolutionExtensions.Resolve<IVLabCommon>(Autofac.DependencyInjection.Container).UseLocalResource;
            if (userResource)
            {
                // This branch uses the name as given, while the loader branch uses only the file
                // name without extension; e.g. Solids/Salt.prefab is requested there as Salt.
                _go = Resources.Load(PrefabName) as GameObject;
                if (_go == null)
                {
                    Debug.LogError("NDLoad.cs " + PrefabName + " Prefab is null!!!");
                    return null;
                }
                else
                    return _go;
            }
            else
            {
                _go = null;
                using (var AssetLoader = new NDVLab.ElementAssetLoader("HuaXueYaoPin"))
                {
                    if (AssetLoader != null)
                        _go = AssetLoader.LoadAsset<GameObject>(System.IO.Path.GetFileNameWithoutExtension(PrefabName));
                }
                // Returns null without logging when the loader finds nothing; the constructor then
                // throws.
                return _go;
            }
        }
        #endregion


    }
}
