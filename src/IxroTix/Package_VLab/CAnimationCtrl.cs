/*
 * Wraps an AnimationCtrl component added either to the root object or to a child reached by a
 * Transform.Find path, and forwards clip editing, event, playback and timing calls to it.
 */
using System;
using VLabGeneralAbility;
using UnityEngine;
namespace IxroTix
{
    public class CAnimationCtrl
    {
        private AnimationCtrl _obj;
        public CAnimationCtrl(GameObject rootObject, string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                this._obj = rootObject.AddComponent<AnimationCtrl>();
            }
            else
            {
                // Transform.Find resolves a slash-separated path below the root; on a miss the
                // error is logged and _obj stays null.
                Transform child = rootObject.transform.Find(path);
                if (child == null)
                {
                    Debug.LogError("没有找到子物体");
                    return;
                }
                this._obj = child.gameObject.AddComponent<AnimationCtrl>();
            }
        }

        public void AddCilp(string clipName, string newClipName, int firstFrame, int lastFrame)
        {
            this._obj.AddCilp(clipName, newClipName, firstFrame, lastFrame);
        }

        public void AddEvent(string clipName, Action action, float time)
        {
            this._obj.AddEvent(clipName, action, time); 
        }
        /// <summary>
        /// Returns the component's instance ID, or int.MinValue when construction found no child,
        /// which callers can use as a failure check.
        /// </summary>
        public int GetID()
        {
            if (_obj == null)
                return int.MinValue;
            return _obj.GetInstanceID();
        }
        public void Init()
        {
            this._obj.Init();
        }

        public void Play(string clip)
        {
            this._obj.Play(clip);
        }

        public void Stop()
        {
            this._obj.Stop();
        }

        public void Stop(string clip)
        {
            this._obj.Stop(clip);
        }

        public void Pause(string clip)
        {
            this._obj.Pause(clip);
        }

        /// <summary>
        /// Speed defaults to 1 when omitted and is passed through unchanged.
        /// </summary>
        public void Resume(string clip,float speed = 1)
        {
            this._obj.Resume(clip, speed);
        }

        public void SetUseVirtualtime (bool value)
        {
            this._obj.SetUseVirtualtime(value);
        }
    }
}
