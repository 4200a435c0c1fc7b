/*
 * Wraps one VLabGeneralAbility.CloseTouch component, attached either to the given object or to a
 * child found by relative path, and forwards setup and callback registration to it. The
 * constructor adds the component only when the target has a Collider and no CloseTouch yet;
 * otherwise the field stays null. Every later method checks that field first. When creation
 * failed, it logs an error instead of forwarding, so callers can still invoke any method without a
 * null reference.
 */
using UnityEngine;

namespace IxroTix
{
    class CCloseTouch
    {
        /// <summary>
        /// Null whenever construction bailed out; each public method tests it before use.
        /// </summary>
        private VLabGeneralAbility.CloseTouch touch;
        public CCloseTouch(GameObject obj, string path)
        {
            // Used only in the non-empty path case; Transform.Find resolves a slash-separated name
            // relative to obj and yields null when nothing matches.
            Transform child = string.IsNullOrEmpty(path) ? null : obj.transform.Find(path);

            if (string.IsNullOrEmpty(path))
            {
                if (!CheckPath(obj.transform))
                {
                    return;
                }
                // An empty or null path attaches the component to obj itself.
                touch = obj.AddComponent<VLabGeneralAbility.CloseTouch>();
            }
            else
            {
                if (child == null)
                {
                    Debug.LogError("CCloseTouch error : path is error  and  GameObject is null");
                    return;
                }

                if (!CheckPath(child))
                {
                    return;
                }

                touch = child.gameObject.AddComponent<VLabGeneralAbility.CloseTouch>();
            }
        }
        /// <summary>
        /// Rejects a second CloseTouch on the same transform and requires at least one Collider
        /// component, logging which rule failed.
        /// </summary>
        bool CheckPath(Transform tran)
        {

            if (tran.GetComponent<VLabGeneralAbility.CloseTouch>() != null)
            {
                Debug.LogError("CCloseTouch error : CloseTouch is Already One");
                return false;
            }
            if (tran.GetComponent<Collider>() == null)
            {
                Debug.LogError("CCloseTouch error : Collider is null");
                return false;
            }
            return true;
        }
        /// <summary>
        /// 获得组件id值
        /// </summary>
        /// <returns></returns>
        public int GetID()
        {
            // int.MinValue is the sentinel for no component; a real value is the instance ID of
            // the component, not of its GameObject.
            if (touch == null)
            {
                Debug.LogError("CCloseTouch  error :  touch is null ");
                return int.MinValue;
            }
            return touch.GetInstanceID();
        }
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="entityID"></param>
        /// <param name="path"></param>
        public void Init(ulong entityID, string path)
        {
            if (touch == null)
            {
                Debug.LogError("CCloseTouch  error :  touch is null ");
            }
            else
            {
                // Passes the entity ID and path through unchanged; without a component they are
                // dropped after logging.
                touch.Init(entityID, path);
            }

        }
        public void OnBeginMove()
        {
            if (touch == null)
            {
                Debug.LogError("CCloseTouch  error :  touch is null ");
            }
        }

        public void OnEndMove()
        {
            if (touch == null)
            {
                Debug.LogError("CCloseTouch  error :  touch is null ");
            }
        }

        public void OnMoving()
        {
            if (touch == null)
            {
                Debug.LogError("CCloseTouch  error :  touch is null ");
            }
        }


        /// <summary>
        /// Sets the on bengin close.
        /// </summary>
        /// <param name="action">Action.</param>
        public void SetOnBenginClose(System.Action<ulong, string> action)
        {
            // Like the other setters, a failed construction makes this a logged no-op, so the
            // callback is never registered.
            if (touch == null)
            {
                Debug.LogError("CCloseTouch  error :  touch is null ");
            }
            else
            {
                touch.SetOnBenginClose(action);
            }

        }
        /// <summary>
        /// Sets the on close.
        /// </summary>
        /// <param name="action">Action.</param>
        public void SetOnClose(System.Action<ulong, string> action)
        {

            if (touch == null)
            {
                Debug.LogError("CCloseTouch  error :  touch is null ");
            }
            else
            {
                touch.SetOnClose(action);
            }
        }
        /// <summary>
        /// Sets the on end close.
        /// </summary>
        /// <param name="action">Action.</param>
        public void SetOnEndClose(System.Action<ulong, string> action)
        {

            if (touch == null)
            {
                Debug.LogError("CCloseTouch  error :  touch is null ");
            }
            else
            {
                touch.SetOnEndClose(action);
            }
        }
        /// <summary>
        /// Sets the rate.
        /// </summary>
        /// <param name="rate"></param>
        public void SetRate(float rate)
        {
            if (touch == null)
            {
                Debug.LogError("CCloseTouch  error :  touch is null ");
            }
            else
            {
                // The rate is passed through without any range check here.
                touch.SetRate(rate);
            }
        }

    }

}
