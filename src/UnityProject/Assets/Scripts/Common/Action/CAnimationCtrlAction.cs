/*
 * Manages a per-instance set of animation controllers built on the bound object GO, each stored
 * under the ID it reports. CreateAnimation registers and initialises a controller and returns its
 * ID, which every other method takes as its first argument. Lookups go through GetAnimation. An
 * unknown ID makes each method return quietly, with no log and no exception.
 */
using System.Collections.Generic;
using UnityEngine;
using SRVLLogicAction;
using Autofac;
using UnityEngine.UI;
using ASETool;
using System;
using IxroTix;

namespace IxroTix
{
    [Register(Singleton = false)]
    internal class CAnimationCtrlAction : CommonAbilityBase, IAnimationCtrlAction, ISRBindEntity
    {
        Dictionary<int, CAnimationCtrl> _anim = new Dictionary<int, CAnimationCtrl>();

        public int CreateAnimation(string Path)
        {
            var animation = new CAnimationCtrl(GO, Path);
            // A controller reporting int.MinValue failed to set up and is dropped, and the caller
            // then gets 0.
            if (animation != null && animation.GetID() != int.MinValue)
            {
                // The controller is cached before Init runs. Add throws ArgumentException on a
                // repeated ID, and in that case Init is never reached.
                _anim.Add(animation.GetID(), animation);
                animation.Init();
                return animation.GetID();
            }

            return 0;
        }

        /// <summary>
        /// 添加动画
        /// </summary>
        /// <param name="clipName">剪辑名</param>
        /// <param name="newClipName">新生成剪辑名</param>
        /// <param name="firstFrame">首帧</param>
        /// <param name="lastFrame">末帧</param>
        public void AddCilp(int animId, string clipName,string newClipName,int firstFrame,int lastFrame)
        {
            var animation = GetAnimation(animId);
            if (animation != null)
            {
                animation.AddCilp(clipName, newClipName, firstFrame, lastFrame);
            }
        }
        /// <summary>
        /// 添加事件
        /// </summary>
        /// <param name="clipName">剪辑名</param>
        /// <param name="action">方法</param>
        /// <param name="time">归一化的时间的单位是秒</param>
        public void AddEvent(int animId, string clipName, Action action,float time)
        {
            var animation = GetAnimation(animId);
            if (animation != null)
            {
                animation.AddEvent(clipName, action, time);
            }

        }

        /// <summary>
        /// 播放剪辑
        /// </summary>
        /// <param name="clip">剪辑名</param>
        public void Play(int animId, string clip)
        {
            var animation = GetAnimation(animId);
            if (animation != null)
            {
                animation.Play(clip);
            }
        }
        /// <summary>
        /// This overload takes no clip name and calls the controller's parameterless Stop, while
        /// the overload below passes a clip name through.
        /// </summary>
        public void Stop(int animId)
        {
            var animation = GetAnimation(animId);
            if (animation != null)
            {
                animation.Stop();
            }
        }

        public void Stop(int animId, string clip)
        {
            var animation = GetAnimation(animId);
            if (animation != null)
            {
                animation.Stop(clip);
            }
        }

        public void Pause(int animId, string clip)
        {
            var animation = GetAnimation(animId);
            if (animation != null)
            {
                animation.Pause(clip);
            }
        }

        /// <summary>
        /// speed defaults to 1.0f when omitted and is forwarded unchanged along with the clip name.
        /// </summary>
        public void Resume(int animId, string clip, float speed = 1.0f)
        {
            var animation = GetAnimation(animId);
            if (animation != null)
            {
                animation.Resume(clip, speed);
            }
        }

        /// <summary>
        /// The flag goes straight to the controller, and an unknown animId changes nothing.
        /// </summary>
        public void SetUseVirtualtime(int animId, bool value)
        {
            var animation = GetAnimation(animId);
            if (animation != null)
            {
                animation.SetUseVirtualtime(value);
            }
        }
        protected CAnimationCtrl GetAnimation(int ID)
        {
            // Null is the not-found result: TryGetValue leaves it null when ID is absent, and
            // every caller skips its work on null.
            CAnimationCtrl animation = null;
            _anim.TryGetValue(ID, out animation);

            return animation;
        }
    }
}
