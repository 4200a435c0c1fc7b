/*
 * Attaches one FrictionInfo component to a GameObject, or to a descendant, that already has a
 * Collider. Initialization, trigger toggling and three friction-event callbacks are then forwarded
 * to it. The constructor checks that the path resolves, that no FrictionInfo is present and that a
 * Collider exists. Any failure logs and leaves info null. Every later method guards on info,
 * logging and doing nothing, and GetID returns int.MinValue instead.
 */
using System;
using UnityEngine;
using VLabGeneralAbility;

namespace IxroTix
{
    public class CFrictionInfo
    {
        /// <summary>
        /// 核心类
        /// </summary>
        FrictionInfo info;

        public CFrictionInfo(GameObject obj, string path)
        {
            var tran = string.IsNullOrEmpty(path) ? null : obj.transform.Find(path);
            if (string.IsNullOrEmpty(path))
            {
                if (!CheckPath(obj.transform))
                {
                    return;
                }
                info = obj.AddComponent<FrictionInfo>();
            }
            else
            {
                // A non-empty path that matches no descendant is caught here. CheckPath
                // dereferences tran without a null test, so this check must come first.
                if(tran == null)
                {
                    Debug.LogError("CFrictionInfo error : path is error  and  GameObject is null");
                    return;
                }
                if (!CheckPath(tran))
                {
                    return;
                }
                info = tran.gameObject.AddComponent<FrictionInfo>();
            }

        }

        /// <summary>
        /// Returns false, after logging, when the transform already has a FrictionInfo or has no
        /// Collider. Any Collider subtype counts, since GetComponent&lt;Collider&gt; matches
        /// derived types such as BoxCollider.
        /// </summary>
        bool CheckPath(Transform tran)
        {
            if (tran.GetComponent<FrictionInfo>() != null)
            {
                Debug.LogError("CFrictionInfo error : FrictionInfo is Already One");
                return false;
            }
            if(tran.GetComponent<Collider>() == null)
            {
                Debug.LogError("CFrictionInfo error : Collider is null");
                return false;
            }
            return true;
        }

        public int GetID()
        {
            if (info == null)
            {
                Debug.LogError("CFrictionInfo  error :  info is null ");
                return int.MinValue;
            }
            return info.GetInstanceID();
        }

        /// <summary>
        /// entityID and path go to FrictionInfo unchanged. This path is separate from the
        /// constructor's host path.
        /// </summary>
        public void InitFrictionInfo(ulong entityID, string path)
        {
            if (info == null)
            {
                Debug.LogError("CFrictionInfo  error :  info is null ");
                return;
            }
            info.InitFrictionInfo(entityID, path);
        }

        public void SetColliderTrigger(bool isOn)
        {
            if (info == null)
            {
                Debug.LogError("CFrictionInfo  error :  info is null ");
                return;
            }
            info.SetColliderTrigger(isOn);
        }

        /// <summary>
        /// The begin, ongoing and end setters all register handlers with the same (ulong, string,
        /// string) signature. Each sits behind the same null guard.
        /// </summary>
        public void SetOnBenginByFriction(Action<ulong, string, string> firction)
        {
            if (info == null)
            {
                Debug.LogError("CFrictionInfo  error :  info is null ");
                return;
            }
            info.SetOnBenginByFriction(firction);
        }

        public void SetOnByFriction(Action<ulong, string, string> firction)
        {
            if (info == null)
            {
                Debug.LogError("CFrictionInfo  error :  info is null ");
                return;
            }
            info.SetOnByFriction(firction);
        }

        public void SetOnEndByFriction(Action<ulong, string, string> firction)
        {
            if (info == null)
            {
                Debug.LogError("CFrictionInfo  error :  info is null ");
                return;
            }
            info.SetOnEndByFriction(firction);
        }
    }
}
