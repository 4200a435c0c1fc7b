/*
 * Gives scripts per-object audio control by passing every call, keyed by a string ASId, to one
 * CEleSoundCtrl created for GO on first use. The ASId picks which audio source inside that
 * controller a call acts on. A source is therefore normally added with AddAudioSource or loaded
 * with LoadAudioClip before its pitch, volume, mute or play state is set or read. Getters return
 * the controller's values unchanged, and no argument is checked here.
 */
using ASETool;
using SRVLLogicAction;
using System;

namespace IxroTix
{
    [Autofac.RegisterAttribute(Singleton = false)]
    ///<summary>
    /// 类说明：CEleSoundCtrlAction 
    /// </summary>
    internal class CEleSoundCtrlAction : CommonAbilityBase, IEleSoundCtrlAction, ISRBindEntity
    {
        private CEleSoundCtrl _work = null;
        /// <summary>
        /// Built from GO on first access and kept for the life of this action, so every ASId goes
        /// through the same controller.
        /// </summary>
        private CEleSoundCtrl work
        {
            get
            {
                if (_work == null)
                {
                    _work = new CEleSoundCtrl(GO);
                }
                return _work;
            }
        }
        
        /// <summary>
        /// 为当前对象添加音源
        /// </summary>
        public void AddAudioSource(String ASId,String path)
        {
            work.AddAudioSource(ASId,path);
        }

        /// <summary>
        /// 移除音源
        /// </summary>
        public void RemoveAudioSource(String ASId)
        {
            work.RemoveAudioSource(ASId);
        }

        /// <summary>
        /// 设置音源音调
        /// </summary>
        public void SetAudioPitch(String ASId, float value)
        { 
            work.SetAudioPitch(ASId, value);
        }

        /// <summary>
        /// 获取音源音调
        /// </summary>
        public float GetAudioPitch(String ASId)
        {
            return work.GetAudioPitch(ASId);
        }

        /// <summary>
        /// 播放控制（0/1/2 停止一般播放暂停）
        /// </summary>
        public void SetAudioPlayStatus(String ASId, int value)
        {
            // The mode number goes through without a range check, so values outside the three
            // listed states reach CEleSoundCtrl as they are.
            work.SetAudioPlayStatus(ASId, value);
        }

        /// <summary>
        /// 自定义读取音源，输入前者为音源路径，后者为音源名称
        /// </summary>
        public void LoadAudioClip(String ASId,String path,String elename)
        {
            work.LoadAudioClip(ASId,path,elename);
        }
        
        /// <summary>
        /// 设置静音
        /// </summary>
        public void SetAudioMute(String ASId, bool value)
        {
            work.SetAudioMute(ASId, value);
        }

        /// <summary>
        /// 设置音频默认状态（是否循环/是否自动播放/衰减模式/3D音效强度/衰减最小距离/衰减最大距离/优先级）
        /// </summary>
        public void AudioDefaultSetting(String ASId, bool isloop, bool playAwake, int rolloffMode, float spatialBlend, float minDis, float maxDis, int priority)
        {
            // All seven settings are passed along as given: rolloffMode stays a plain int, and
            // nothing here checks that minDis is below maxDis or that spatialBlend is within
            // range.
            work.AudioDefaultSetting(ASId, isloop, playAwake, rolloffMode, spatialBlend, minDis, maxDis, priority);
        }

        /// <summary>
        /// 设置音量
        /// </summary>
        public void SetAudioVolume(String ASId, float value)
        {
            work.SetAudioVolume(ASId, value);
        }

        /// <summary>
        /// 获取音频当前播放点
        /// </summary>
        public float GetTimeSamples(String ASId)
        {
            return work.GetTimeSamples(ASId);
        }

        /// <summary>
        /// 获取音频长度
        /// </summary>
        public float GetAudioLength(String ASId)
        {
            return work.GetAudioLength(ASId);
        }

        /// <summary>
        /// 获取音频采样频率
        /// </summary>
        public int GetAudioFrequency(String ASId)
        {
            return work.GetAudioFrequency(ASId);
        }

        /// <summary>
        /// 获取音频的播放状态
        /// </summary>
        public bool AudioIsPlaying(String ASId)
        {
            return work.AudioIsPlaying(ASId);
        }
    }
}
