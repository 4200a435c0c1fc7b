// Stand-in for UnityEngine.AudioSource: nothing is heard; the settings are plain state, and while it plays the
// frame loop advances its time (by lab time x pitch) through the clip, looping or stopping at the end.
namespace UnityEngine
{
    public sealed class AudioSource : Behaviour
    {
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

        internal override void Advance()
        {
            if (!isPlaying || !enabled) return;
            time += Time.deltaTime * pitch;
            if (time < clip.length) return;
            if (loop) time = clip.length > 0 ? time % clip.length : 0;
            else Stop();
        }
    }
}
