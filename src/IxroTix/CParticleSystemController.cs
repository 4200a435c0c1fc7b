/*
 * Adds a ParticleSystemController to a GameObject and binds it to the particle object found at a
 * child path. Playback state queries and settings such as looping, start colour, size and lifetime
 * are then forwarded to it unchanged.
 */
using UnityEngine;
using VLabGeneralAbility;

namespace IxroTix
{
    class CParticleSystemController
    {
        private ParticleSystemController obj;
        private GameObject particleObj;

        public CParticleSystemController(GameObject go, string particlePath)
        {
            // The controller sits on go itself, while the particle object it drives is the child
            // found at particlePath; Init binds the controller to that child right after the
            // component is added.
            obj = go.AddComponent<ParticleSystemController>();
            particleObj = FindUtility.FindChild(go.transform, particlePath).gameObject;
            obj.Init(particleObj);
        }

        public int GetID()
        {
            return obj.GetInstanceID();
        }

        public bool GetIsPaused()
        {
            return obj.GetIsPaused();
        }

        public bool GetIsPlaying()
        {
            return obj.GetIsPlaying();
        }

        public bool GetIsStopped()
        {
            return obj.GetIsStopped();
        }

        public void Pause()
        {
            obj.Pause();
        }

        public void Play()
        {
            obj.Play();
        }

        public void SetLoop(bool isLoop)
        {
            obj.SetLoop(isLoop);
        }

        public void SetParticleActive(bool isActive)
        {
            obj.SetParticleActive(isActive);
        }

        public void SetPlayOnAwake(bool isPlayOnAwake)
        {
            obj.SetPlayOnAwake(isPlayOnAwake);
        }

        public void SetStartColor(Color color)
        {
            obj.SetStartColor(color);
        }

        public void SetStartSize(float size)
        {
            obj.SetStartSize(size);
        }

        public void Stop()
        {
            obj.Stop();
        }

        /// <summary>
        /// Passed through unchanged; this wrapper keeps no playback state of its own, so each
        /// getter returns the component's current answer.
        /// </summary>
        public void SetUseVirtualtime(bool value)
        {
            obj.SetUseVirtualtime(value);
        }

        public void SetStartLiftTime(float value)
        {
            obj.SetStartLiftTime(value);
        }
    }
}
