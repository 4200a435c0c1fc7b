// Stand-in for UnityEngine.AudioClip: the art is missing, so a clip is a blank placeholder of a given length
// (samples at a frequency), made with AudioClip.Create and registered with Resources.Register; its samples are
// silence until a script sets them with SetData (interleaved by channel, as in Unity).
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        float[] m_Data;

        public int samples { get; private set; }
        public int channels { get; private set; }
        public int frequency { get; private set; }
        public float length => frequency == 0 ? 0 : (float)samples / frequency;

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency };

        public bool SetData(float[] data, int offsetSamples)
        {
            if (m_Data == null) m_Data = new float[samples * channels];
            int start = offsetSamples * channels;
            for (int i = 0; i < data.Length && start + i < m_Data.Length; i++) m_Data[start + i] = data[i];
            return true;
        }

        /// <summary>The sample at `index` on an output channel (a mono clip feeds every channel); silence outside the clip.</summary>
        internal float Sample(int index, int channel)
        {
            if (channels == 1) channel = 0;
            if (m_Data == null || index < 0 || index >= samples || channel >= channels) return 0;
            return m_Data[index * channels + channel];
        }
    }
}
