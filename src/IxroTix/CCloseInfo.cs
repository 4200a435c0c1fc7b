/*
 * Adds a CloseInfo component to an object, or to its child at path, and forwards setup and
 * close-event callbacks to it. The component is added only if the target has a Collider and no
 * CloseInfo yet. On a refusal or an unresolved path, info stays null; every later method then logs
 * an error and does nothing, and GetID returns int.MinValue.
 */
using System;
using UnityEngine;
using VLabGeneralAbility;
namespace IxroTix
{
    internal class CCloseInfo
    {
        /// <summary>
        /// Null when construction was refused; every method checks it first.
        /// </summary>
        private CloseInfo info;

        public CCloseInfo(GameObject obj, string path)
        {
            // An empty path targets obj itself, and Find runs only for a non-empty path.
            Transform tran = string.IsNullOrEmpty(path) ? null : obj.transform.Find(path);
            if (string.IsNullOrEmpty(path))
            {
                if (!CheckPath(obj.transform))
                {
                    return ;
                }
                info = obj.AddComponent<CloseInfo>();
            }
            else 
            {
                if (tran == null)
                {
                    // An unresolved path only logs; no exception is raised.
                    Debug.LogError("CCloseInfo error : path is error  and  GameObject is null");
                }
                else
                {
                    if (!CheckPath(tran))
                    {
                        return ;
                    }
                    info = tran.gameObject.AddComponent<CloseInfo>();
                }
            }
        }


        /// <summary>
        /// Returns true when the target may take a CloseInfo: none is present yet and a Collider is
        /// attached. Only the first failing check is logged.
        /// </summary>
        private bool CheckPath(Transform tran)
        {
            if (tran.GetComponent<CloseInfo>() != null)
            {
                Debug.LogError("CCloseInfo error : CloseInfo is Already One");
                return false;
            }

            if (tran.GetComponent<Collider>() == null)
            {
                Debug.LogError("CCloseInfo error : Collider is null");
                return false;
            }

            return true;
        }

        public int GetID()
        {
            if (info == null)
            {
                Debug.LogError("CCloseInfo  error :  info is null ");
                // int.MinValue is the id returned when no component was added.
                return int.MinValue;
            }

            return info.GetInstanceID();
        }

        public void Init(UInt64 entityID, string path)
        {
            if (info == null)
            {
                Debug.LogError("CCloseInfo  error :  info is null ");
                return;
            }

            info.Init(entityID, path);
        }

        public void SetDistance(float distance)
        {
            if (info == null)
            {
                Debug.LogError("CCloseInfo  error :  info is null ");
                return;
            }

            info.SetDistance(distance);
        }


        /// <summary>
        /// The three close-event setters register callbacks on the component, each taking a UInt64
        /// and a string.
        /// </summary>
        public void SetOnBeginByClose(Action<UInt64, string> action)
        {
            if (info == null)
            {
                Debug.LogError("CCloseInfo  error :  info is null ");
                return;
            }

            info.SetOnBeginByClose(action);
        }


        public void SetOnByClose(Action<UInt64, string> action)
        {
            if (info == null)
            {
                Debug.LogError("CCloseInfo  error :  info is null ");
                return;
            }

            info.SetOnByClose(action);
        }

        public void SetOnEndByClose(Action<UInt64, string> action)
        {
            if (info == null)
            {
                Debug.LogError("CCloseInfo  error :  info is null ");
                return;
            }

            info.SetOnEndByClose(action);
        }



    }
}
