/*
 * Reads the audio output mixed for the scene's listener and reduces the newest samples of one
 * channel to a single number: either the mean of their absolute values or their peak. Awake adds
 * an AudioListener to this object if it lacks one.
 */
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 声级计：保证本物体上有 AudioListener，读场景输出的最近 numSamples 个采样（某声道），
    /// 返回其绝对值的平均（平均强度）或最大值（峰值）；无声为 0
    /// </summary>
    public class AudioListenerCtrl : MonoBehaviour
    {
        void Awake()
        {
            if (GetComponent<AudioListener>() == null)
                gameObject.AddComponent<AudioListener>();
        }

        public float GetAverageSoundStrength(uint numSamples, int channel)
        {
            float[] data = Output(numSamples, channel);
            float sum = 0;
            foreach (float s in data) sum += Mathf.Abs(s);
            // Example: samples 0.2 and -0.4 give 0.3. A numSamples of 0 gives an empty array and
            // returns 0.
            return data.Length == 0 ? 0 : sum / data.Length;
        }

        public float GetMaxSoundStrength(uint numSamples, int channel)
        {
            float max = 0;
            // Starting at 0 means silence or no samples return 0.
            foreach (float s in Output(numSamples, channel)) max = Mathf.Max(max, Mathf.Abs(s));
            return max;
        }

        private static float[] Output(uint numSamples, int channel)
        {
            float[] data = new float[numSamples];
            AudioListener.GetOutputData(data, channel);
            return data;
        }
    }
}
