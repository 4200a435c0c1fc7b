// Stand-in for UnityEngine.AudioSource: nothing is heard; the settings are plain state, and while it plays the
// frame loop advances its time (by lab time x pitch) through the clip, looping or stopping at the end. PlayOneShot
// adds a voice of its own that plays its clip once; AudioListener.GetOutputData hears the samples played.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class AudioSource : Behaviour
    {
        readonly List<(AudioClip clip, float scale, float time)> m_OneShots = new List<(AudioClip, float, float)>();

        public AudioClip clip { get; set; }
        public float pitch { get; set; } = 1;
        public float volume { get; set; } = 1;
        public bool mute { get; set; }
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        public AudioRolloffMode rolloffMode { get; set; }
        public float spatialBlend { get; set; }
        public float minDistance { get; set; } = 1;
        public float maxDistance { get; set; } = 500;
        public int priority { get; set; } = 128;
        public bool isPlaying { get; private set; }
        public float time { get; set; }
        public int timeSamples => clip == null ? 0 : (int)(time * clip.frequency);

        public void Play() => isPlaying = clip != null;
        public void Pause() => isPlaying = false;

        public void Stop()
        {
            isPlaying = false;
            time = 0;
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (clip != null) m_OneShots.Add((clip, volumeScale, 0));
        }

        internal override void Advance()
        {
            if (!enabled) return;
            for (int i = m_OneShots.Count - 1; i >= 0; i--)
            {
                var shot = m_OneShots[i];
                shot.time += Time.deltaTime * pitch;
                if (shot.time >= shot.clip.length) m_OneShots.RemoveAt(i);
                else m_OneShots[i] = shot;
            }
            if (!isPlaying) return;
            time += Time.deltaTime * pitch;
            if (time < clip.length) return;
            if (loop) time = clip.length > 0 ? time % clip.length : 0;
            else Stop();
        }

        /// <summary>Adds to `data` the last data.Length samples this source played on `channel`.</summary>
        internal void Mix(float[] data, int channel)
        {
            if (!enabled || mute) return;
            if (isPlaying) Mix(data, channel, clip, volume, timeSamples, loop);
            foreach (var shot in m_OneShots) Mix(data, channel, shot.clip, volume * shot.scale, (int)(shot.time * shot.clip.frequency), false);
        }

        static void Mix(float[] data, int channel, AudioClip clip, float gain, int position, bool loop)
        {
            for (int i = 0; i < data.Length; i++)
            {
                int index = position - data.Length + i;
                if (loop && clip.samples > 0) index = (index % clip.samples + clip.samples) % clip.samples;
                data[i] += gain * clip.Sample(index, channel);
            }
        }
    }
}
