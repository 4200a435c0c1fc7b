/*
 * Adds a YaQiangJiCtrl component to an object, or to a child found by path, and forwards
 * initialisation and pressure calls to it. The constructor gives up, logs an error and leaves skin
 * null if the target is missing, already has a YaQiangJiCtrl, or has no MeshFilter. Every later
 * method checks skin first and only logs when it is null. InitYaQiangJi is a separate public call
 * and is not made by the constructor.
 */
using UnityEngine;
using VLabGeneralAbility;

namespace IxroTix
{
    public class CYaQiangJiCtrl
    {
        private YaQiangJiCtrl skin;

        public CYaQiangJiCtrl(GameObject obj, string path)
        {
            // Find runs only for a non-empty path; if the child is missing it returns null, and
            // CheckBUGtoInit reports that below.
            Transform tran = string.IsNullOrEmpty(path) ? null : obj.transform.Find(path);

            if(string.IsNullOrEmpty(path))
            {
                if (CheckBUGtoInit(obj.transform))
                {
                    return;
                }
                skin = obj.AddComponent<YaQiangJiCtrl>();
            }
            else
            {
                if (CheckBUGtoInit(tran))
                {
                    return;
                }
                skin = tran.gameObject.AddComponent<YaQiangJiCtrl>();
            }
            
        }
        
        public int GetID()
        {
            if (CheckBUGtoSkin())
            {
                // int.MinValue marks a wrapper whose component was never added, so it cannot be
                // confused with a real instance ID.
                return int.MinValue;
            }
            return skin.GetInstanceID();
        }

        public void InitYaQiangJi()
        {
            if (CheckBUGtoSkin())
            {
                return;
            }

            skin.InitYaQiangJi();

        }
        public void SetPress(float press)
        {
            if (CheckBUGtoSkin())
            {
                return;
            }
            skin.SetPress(press);
        }

        /// <summary>
        /// Returns true when setup must stop; the checks run in order (null, duplicate component,
        /// no MeshFilter), and only the first one that fails logs its message.
        /// </summary>
        private bool CheckBUGtoInit(Transform tran)
        {
            if (tran == null)
            {
                Debug.LogError("CYaQiangJiCtrl error : path is error  and  GameObject is null");
                return true;
            }

            // Refusing a second component means another wrapper built on the same object ends up
            // with a null skin.
            if (tran.GetComponent<YaQiangJiCtrl>() !=null)
            {
                Debug.LogError("CYaQiangJiCtrl error : YaQiangJiCtrl is Already One");
                return true;
            }

            if (tran.GetComponent<MeshFilter>() == null)
            {
                Debug.LogError("CYaQiangJiCtrl error : MeshFilter is null");
                return true;
            }

            return false;
        }

        private bool CheckBUGtoSkin()
        {
            if (skin == null)
            {
                Debug.LogError("CYaQiangJiCtrl error : skin is null");
                return true;
            }
            return false;
        }

    }
}
