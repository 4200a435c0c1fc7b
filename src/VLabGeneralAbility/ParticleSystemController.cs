/*
 * Thin wrapper over one ParticleSystem found on the object passed to Init; playback calls, state
 * queries and main-module settings all go to it. If Init was not called, or the object has no
 * ParticleSystem, the setters do nothing and the queries report the system as not playing, not
 * paused and stopped. SetUseVirtualtime stores the inverse of its argument as useUnscaledTime, so
 * true makes the particles follow scaled time.
 */
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 控制一个已有的粒子特效：播放、暂停、停止，以及主模块的循环、颜色、大小、生命周期和时间基准
    /// </summary>
    public class ParticleSystemController : MonoBehaviour
    {
        private GameObject _particleObj;
        private ParticleSystem _particle;

        public void Init(GameObject particleObj)
        {
            _particleObj = particleObj;
            // GetComponent looks only on this object itself, not on its children.
            _particle = particleObj.GetComponent<ParticleSystem>();
        }

        public bool GetIsPaused() => _particle != null && _particle.isPaused;
        public bool GetIsPlaying() => _particle != null && _particle.isPlaying;
        public bool GetIsStopped() => _particle == null || _particle.isStopped;

        public void Pause() => _particle?.Pause();
        public void Play() => _particle?.Play();
        public void Stop() => _particle?.Stop();

        /// <summary>
        /// The start colour, size and lifetime are initial values, so they affect particles emitted
        /// after the change.
        /// </summary>
        public void SetLoop(bool isLoop) { if (_particle != null) _particle.main.loop = isLoop; }
        public void SetPlayOnAwake(bool isPlayOnAwake) { if (_particle != null) _particle.main.playOnAwake = isPlayOnAwake; }
        public void SetStartColor(Color color) { if (_particle != null) _particle.main.startColor = color; }
        public void SetStartSize(float size) { if (_particle != null) _particle.main.startSize = size; }
        public void SetStartLiftTime(float time) { if (_particle != null) _particle.main.startLifetime = time; }

        /// <summary>
        /// true：按实验（缩放后的）虚拟时间运行；false：按未缩放的真实时间运行
        /// </summary>
        public void SetUseVirtualtime(bool value) { if (_particle != null) _particle.main.useUnscaledTime = !value; }

        /// <summary>
        /// Activating or hiding the whole particle object is separate from Play and Stop.
        /// </summary>
        public void SetParticleActive(bool isActive) => _particleObj?.SetActive(isActive);
    }
}
