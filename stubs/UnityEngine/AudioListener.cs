// Stand-in for UnityEngine.AudioListener: nothing is heard. GetOutputData gives the last samples of the scene's mix on a
// channel: the sum of what the playing sources (and their one-shots) gave, each clip's samples x its volume; silence
// when no enabled listener is in the scene.
using System;
using System.Linq;

namespace UnityEngine
{
    public sealed class AudioListener : Behaviour
    {
        public static void GetOutputData(float[] samples, int channel)
        {
            Array.Clear(samples, 0, samples.Length);
            if (!FindObjectsOfType<AudioListener>().Any(l => l.enabled)) return;
            foreach (AudioSource source in FindObjectsOfType<AudioSource>()) source.Mix(samples, channel);
        }
    }
}
