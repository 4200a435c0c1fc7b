/*
 * Adds a RaycastInfo component to an object, or to a child when a path is given, and forwards an
 * entity ID, a path and a hit callback to it.
 */
using System;
using UnityEngine;
using VLabGeneralAbility;

namespace IxroTix
{
    class CRaycastInfo
    {
        private RaycastInfo obj = null;

        /// <summary>
        /// 空字符串为本身
        /// </summary>
        /// <param name="_obj"></param>
        /// <param name="path"></param>
        public CRaycastInfo(GameObject _obj, string path)
        {
            // A null or empty path means the component is added to _obj itself.
            if (string.IsNullOrEmpty(path))
            {
                obj = _obj.AddComponent<RaycastInfo>();
                return;
            }

            GameObject go = VLabGeneralAbility.FindUtility.FindChildGameObject(_obj.transform, path);
            if (go != null)
            {
                obj = go.AddComponent<RaycastInfo>();
            }
            else
            {
                // When the child cannot be found only an error is logged; obj stays null, and Init
                // and SetRaycastInfoCallback then do nothing.
                Debug.LogError(string.Format("RaycastInfo Create ERROR : 目标路径错误，未能找到目标路径 = {0}", path));
            }
        }

        public int GetID()
        {
            return obj.GetInstanceID();
        }

        public void Init(int entityId, string path)
        {
            if (obj != null)
            {
                obj.Init(entityId, path);
            }
        }

        /// <summary>
        /// The callback takes an int, a string and a Vector3; it is handed to the component here
        /// and not invoked by this wrapper.
        /// </summary>
        public void SetRaycastInfoCallback(Action<int, string, Vector3> act)
        {
            if (obj != null)
            {
                obj.SetRaycastInfoCallback(act);
            }
        }
    }
}
