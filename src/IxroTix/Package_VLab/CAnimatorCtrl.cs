/*
 * Wraps an AnimatorCtrl component placed on the root object or on a child reached by a
 * Transform.Find path. It passes parameter reads and writes, triggers, activation, events and
 * timing settings straight to that component, and GetID reports int.MinValue when construction
 * found no target.
 */
using System;
using VLabGeneralAbility;
using UnityEngine;
namespace IxroTix
{
    public class CAnimatorCtrl
    {
        private AnimatorCtrl _obj;
        public CAnimatorCtrl(GameObject rootObject, string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                this._obj = rootObject.AddComponent<AnimatorCtrl>();
            }
            else
            {
                // A missing child logs an error and leaves _obj null.
                Transform child = rootObject.transform.Find(path);
                if (child == null)
                {
                    Debug.LogError("没有找到子物体");
                    return;
                }
                this._obj = child.gameObject.AddComponent<AnimatorCtrl>();
            }
        }

        public int GetID()
        {
            if (_obj == null)
                return int.MinValue;
            return _obj.GetInstanceID();
        }

        public void AddEvent(string clipName, Action action, float time)
        {
            this._obj.AddEvent(clipName, action, time);
        }
        /// <summary>
        /// Getters return whatever the component reports for the named parameter; the name is
        /// passed through unchanged.
        /// </summary>
        public bool GetBool(string name)
        {
            return this._obj.GetBool(name);
        }
        public float GetFloat(string name)
        {
            return this._obj.GetFloat(name);
        }
        public int GetInt(string name)
        {
            return this._obj.GetInt(name);
        }
        /// <summary>
        /// Init is the one forwarding method that tolerates a failed construction, returning
        /// quietly when _obj is null.
        /// </summary>
        public void Init()
        {
            if (_obj == null)
                return;
            this._obj.Init();
        }
        public void SetBool(string name, bool b)
        {
            this._obj.SetBool(name, b);
        }
        public void SetFloat(string name, float f)
        {
            this._obj.SetFloat(name, f);
        }
        public void SetInt(string name, int i)
        {
            this._obj.SetInt(name, i);
        }
        public void SetTrigger(string name)
        {
            this._obj.SetTrigger(name);
        }
        public void SetActivate(bool isActivate)
        {
            this._obj.SetActivate(isActivate);
        }
        public void SetUseVirtualtime(bool value)
        {
            this._obj.SetUseVirtualtime(value);
        }
    }
}
