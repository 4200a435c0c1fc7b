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
            var temp = new CAnimationCtrl(GO, Path);
            if (temp != null && temp.GetID() != int.MinValue)
            {
                _anim.Add(temp.GetID(), temp);
                temp.Init();
                return temp.GetID();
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
            var temp = GetAnimation(animId);
            if (temp != null)
            {
                temp.AddCilp(clipName, newClipName, firstFrame, lastFrame);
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
            var temp = GetAnimation(animId);
            if (temp != null)
            {
                temp.AddEvent(clipName, action, time);
            }

        }

        /// <summary>
        /// 播放剪辑
        /// </summary>
        /// <param name="clip">剪辑名</param>
        public void Play(int animId, string clip)
        {
            var temp = GetAnimation(animId);
            if (temp != null)
            {
                temp.Play(clip);
            }
        }
        public void Stop(int animId)
        {
            var temp = GetAnimation(animId);
            if (temp != null)
            {
                temp.Stop();
            }
        }

        public void Stop(int animId, string clip)
        {
            var temp = GetAnimation(animId);
            if (temp != null)
            {
                temp.Stop(clip);
            }
        }

        public void Pause(int animId, string clip)
        {
            var temp = GetAnimation(animId);
            if (temp != null)
            {
                temp.Pause(clip);
            }
        }

        public void Resume(int animId, string clip, float speed = 1.0f)
        {
            var temp = GetAnimation(animId);
            if (temp != null)
            {
                temp.Resume(clip, speed);
            }
        }

        public void SetUseVirtualtime(int animId, bool value)
        {
            var temp = GetAnimation(animId);
            if (temp != null)
            {
                temp.SetUseVirtualtime(value);
            }
        }
        protected CAnimationCtrl GetAnimation(int ID)
        {
            CAnimationCtrl outani = null;
            _anim.TryGetValue(ID, out outani);

            return outani;
        }
    }
}
