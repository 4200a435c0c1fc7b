/*
 * Adds a BreakDownAbility to the root object or to a child found by path. Break and recover
 * requests are forwarded to it. Init registers a status callback that receives each BreakDownState
 * converted to int, plus a delay time that is passed through.
 */
using System;
using UnityEngine;
using VLabGeneralAbility;
namespace IxroTix
{
    /// <summary>
    /// 物体破损
    /// </summary>
    class CBreakDown
    {
        private BreakDownAbility _obj;
        public CBreakDown(GameObject rootObject, string path)
        {
            GameObject go = null;
            // A null or empty path targets rootObject itself. Otherwise FindChildGameObject looks
            // up the child under rootObject.
            if (string.IsNullOrEmpty(path))
            {
                go = rootObject;
            }
            else
            {
                go = FindUtility.FindChildGameObject(rootObject.transform, path);
            }
            this._obj = go.AddComponent<BreakDownAbility>();
        }

        public int GetID()
        {
            return this._obj.GetInstanceID();
        }

        public void Init(Action<int> changeStatusCallback, float delayTime)
        {
            // The lambda casts BreakDownState to its underlying int, so callers only deal in ints.
            // The ?. means a null changeStatusCallback is accepted and simply never called.
            this._obj.InitParams((BreakDownState breakDownState) =>
            {
                changeStatusCallback?.Invoke((int)breakDownState);
            }
            ,delayTime);
        }

        /// <summary>
        /// callCallback is passed to Recovery unchanged. Whether the status callback fires is
        /// decided by that flag inside the component.
        /// </summary>
        public void Recover( bool callCallback)
        {
            this._obj.Recovery(callCallback);
        }
        public void Break( bool callCallback)
        {
            this._obj.Break(callCallback);
        }
    }
}
