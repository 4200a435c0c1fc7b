/*
 * Keeps one root scene object and drives its descendants by slash paths: it switches which of a
 * set of bound child models is visible, recolors materials, and sets child rotation, position and
 * scale. BindPath must run before ChangeModle, because the switch reads only the key-to-object map
 * that BindPath fills. The other methods resolve their path again on each call through
 * FindUtility. Most operations return false, rather than throwing, when the root is null or a path
 * does not resolve.
 */
using System.Collections.Generic;
using LitJson;
using ASETool;
using NLua;
using VLabGeneralAbility;
using UnityEngine;

namespace IxroTix {
    internal class CChangeModel {
        /// <summary>
        /// Root under which every path is resolved; when it is null, the path-based methods return
        /// false and GetID returns 0.
        /// </summary>
        private GameObject labElement                       = null;
        /// <summary>
        /// Maps a caller-chosen toggle id to a bound child; only BindPath fills it and only
        /// ChangeModle reads it.
        /// </summary>
        private Dictionary<string, GameObject> modelDict    = new Dictionary<string, GameObject>();
        #region 加载元素
        public CChangeModel(GameObject obj) {
            labElement                  = obj;
        }

        #endregion


        /// <summary>
        /// Resolves each path in dict under the root and stores the object under its key. Returns
        /// true only when all paths resolve; returns false for a null root or at the first missing
        /// path. An empty dict returns true and binds nothing.
        /// </summary>
        public bool BindPath(Dictionary<string, string> dict) {
            if (labElement != null) {
                foreach (var item in dict) {
                    GameObject obj      = FindUtility.FindChildGameObject(labElement.transform, item.Value);
                    if (obj != null) {
                        // Dictionary.Add throws ArgumentException for a key already bound by an
                        // earlier call, so each toggle id can be bound only once per instance.
                        modelDict.Add(item.Key, obj);
                    } else {
                        Debug.LogError("find model: " + item.Value + "error");
                        // Entries added before this path stay in the map, so a failed bind can
                        // leave a partial set that ChangeModle will still switch.
                        return false;
                    }
                }
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Shows only the child bound to toggleId and hides every other bound child. Returns false
        /// when no key matches, and then all bound children end up hidden; e.g. keys A and B with
        /// toggleId C hides both.
        /// </summary>
        public bool ChangeModle(string toggleId) {
            bool change     = false;
            foreach (var item in modelDict) {
                if (item.Key.Equals(toggleId)) {
                    item.Value.SetActive(true);
                    change  = true;
                } else {
                    item.Value.SetActive(false);
                }
            }
            return change;
        }

        /// <summary>
        /// Looks up the child on every call and hands the color and _type straight to
        /// ChangeMateria.ChangeColor; alpha defaults to fully opaque.
        /// </summary>
        public bool ChangeMaterialColor(string path, int _type, float r, float g, float b, float a = 1) {
            if (labElement != null) {
                GameObject go = FindUtility.FindChildGameObject(labElement.transform, path);
                if (go != null) {
                    ChangeMateria.ChangeColor(go, new Color(r, g, b, a), _type);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same as ChangeMaterialColor, but it targets material slot matindex of the child.
        /// </summary>
        public bool ChangeIndexMaterialColor(string path, int _type, int matindex, float r, float g, float b, float a = 1) {
            if (labElement != null) {
                GameObject go = FindUtility.FindChildGameObject(labElement.transform, path);
                if (go != null) {
                    ChangeMateria.ChangeColor(go, matindex, new Color(r, g, b, a), _type);
                    return true;
                }
            }
            return false;
        }

        public int GetID() {
            if (labElement != null)
                return labElement.GetInstanceID();
            else
                return 0;
        }

        /// <summary>
        /// Rotates relatively: the values are added to the current local Euler angles, so (0,30,0)
        /// on a child at (0,90,0) gives (0,120,0), and repeated calls accumulate.
        /// </summary>
        public bool ChangeChildLocalAngle(string path ,float x, float y, float z) {
            if (labElement != null) {
                GameObject go = FindUtility.FindChildGameObject(labElement.transform, path);
                if (go != null) {
                    go.transform.localEulerAngles += new Vector3(x,y,z);
                    return true;
                } else {
                    return false;
                }
            } else {
                return false;
            }
        }

        /// <summary>
        /// Unlike the angle method, this sets the local position absolutely instead of adding an
        /// offset.
        /// </summary>
        public bool ChangeChildLocalPosition(string path, float x, float y, float z) {
            if (labElement != null) {
                GameObject go = FindUtility.FindChildGameObject(labElement.transform, path);
                if (go != null) {
                    go.transform.localPosition = new Vector3(x, y, z);
                    return true;
                } else {
                    return false;
                }
            } else {
                return false;
            }
        }

        /// <summary>
        /// Sets local scale absolutely; (1,1,1) gives the child unit scale relative to its parent.
        /// </summary>
        public bool ChangeChildLocalScale(string path, float x, float y, float z) {
            if (labElement != null) {
                GameObject go = FindUtility.FindChildGameObject(labElement.transform, path);
                if (go != null) {
                    go.transform.localScale = new Vector3(x, y, z);
                    return true;
                } else {
                    return false;
                }
            } else {
                return false;
            }
        }

    }
}
