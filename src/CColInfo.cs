/*
 * Wraps one VLabGeneralAbility.ColInfo component placed on a GameObject or on a child reached by
 * relative path. It forwards initialization and the enter, exit and stay callbacks of type (ulong,
 * string, string) to that component. Creation needs no Collider on the target; it fails only when
 * the path matches nothing or a ColInfo is already present. After a failed creation, each
 * forwarding method logs and does nothing, except WillDestroy, which returns quietly.
 */
using UnityEngine;

namespace IxroTix
{
    class CColInfo
    {
        private VLabGeneralAbility.ColInfo info;
        public CColInfo(GameObject obj, string path)
        {
            Transform child = string.IsNullOrEmpty(path) ? null : obj.transform.Find(path);
            if (string.IsNullOrEmpty(path))
            {
                // A duplicate is reported and left alone, so info stays null rather than sharing
                // the existing component.
                if (obj.GetComponent<VLabGeneralAbility.ColInfo>() != null)
                {
                    Debug.LogError("CColInfo error : ColInfo is Already One");
                }
                else
                {
                    info = obj.AddComponent<VLabGeneralAbility.ColInfo>();
                }
            }
            else
            {
                if (child != null)
                {
                    if (child.GetComponent<VLabGeneralAbility.ColInfo>() != null)
                    {
                        Debug.LogError("CColInfo error : ColInfo is Already One");
                    }
                    else
                    {
                        info = child.gameObject.AddComponent<VLabGeneralAbility.ColInfo>();
                    }

                }
                else
                {
                    // A non-empty path that Transform.Find cannot resolve also leaves info null.
                    Debug.LogError("CColInfo error : path is error  and  GameObject is null");
                }
            }



        }
        /// <summary>
        /// 获得组件id值
        /// </summary>
        /// <returns></returns>
        public int GetID()
        {
            if (info == null)
            {
                Debug.LogError("CColInfo  error :  info is null ");
                // Returns int.MinValue so callers can tell a missing component from a real
                // instance ID.
                return int.MinValue;
            }
            return info.GetInstanceID();
        }
        public void Init(ulong entityId, string path)
        {
            if (info == null)
            {
                Debug.LogError("CColInfo  error :  info is null ");
            }
            else
            {

                // Hands the entity ID and path straight to the component.
                this.info.Init(entityId, path);
            }
        }
        /// <summary>
        /// input 0 enter 1 exit
        /// </summary>
        /// <param name="act"></param>
        public void SetEnterAction(System.Action<ulong, string, string> act)
        {
            if (info == null)
            {
                Debug.LogError("CColInfo  error :  info is null ");
            }
            else
            {

                this.info.SetEnterAction(act);
            }
        }

        /// <summary>
        /// input 0 enter 1 exit
        /// </summary>
        /// <param name="act"></param>
        public void SetExitAction(System.Action<ulong, string, string> act)
        {
            if (info == null)
            {
                Debug.LogError("CColInfo  error :  info is null ");
            }
            else
            {

                this.info.SetExitAction(act);
            }
        }
        public void WillDestroy()
        {
            // No log here: tearing down a wrapper whose creation failed is treated as a normal
            // case.
            if (info == null)
            {
                return;
            }
            else
            {
                this.info.WillDestroy();
            }
        }

        /// <summary>
        /// input 0 enter 1 exit
        /// </summary>
        /// <param name="act"></param>
        public void SetStayAction(System.Action<ulong, string, string> act)
        {
            if (info == null)
            {
                Debug.LogError("CColInfo  error :  info is null ");
                return;
            }
            else
            {

                this.info.SetStayAction(act);
            }
        }
    }
}
