// Stand-in for UnityEngine.Animator (with RuntimeAnimatorController, AnimatorUpdateMode, AnimatorStateInfo and
// AnimatorClipInfo). Parameters are a store by name. The controller is missing art: a placeholder controller
// lists clips and the first is the state played (no transitions). While enabled, the
// frame loop advances the state's time by Time.deltaTime (Normal) or Time.unscaledDeltaTime (UnscaledTime).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum AnimatorUpdateMode
    {
        Normal = 0,
        UnscaledTime = 2
    }

    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips { get; set; } = new AnimationClip[0];
    }

    public struct AnimatorClipInfo
    {
        public AnimationClip clip { get; internal set; }
    }

    public struct AnimatorStateInfo
    {
        public float length { get; internal set; }
        public float normalizedTime { get; internal set; }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> m_Parameters = new Dictionary<string, object>();
        RuntimeAnimatorController m_Controller;
        AnimationClip m_Clip;
        float m_Time;

        public AnimatorUpdateMode updateMode { get; set; }

        public RuntimeAnimatorController runtimeAnimatorController
        {
            get => m_Controller;
            set
            {
                m_Controller = value;
                m_Clip = value?.animationClips.FirstOrDefault();
                m_Time = 0;
            }
        }

        public void SetFloat(string name, float value) => m_Parameters[name] = value;
        public void SetInteger(string name, int value) => m_Parameters[name] = value;
        public void SetBool(string name, bool value) => m_Parameters[name] = value;
        /// <summary>
        /// A trigger is stored as true, and nothing here ever clears it. In Unity, a transition
        /// that uses the trigger resets it.
        /// </summary>
        public void SetTrigger(string name) => m_Parameters[name] = true;
        public float GetFloat(string name) => m_Parameters.TryGetValue(name, out var v) && v is float f ? f : 0;
        public int GetInteger(string name) => m_Parameters.TryGetValue(name, out var v) && v is int i ? i : 0;
        public bool GetBool(string name) => m_Parameters.TryGetValue(name, out var v) && v is bool b && b;

        /// <summary>
        /// layerIndex is ignored, so every index reports the single placeholder clip. Unity reads
        /// the given layer.
        /// </summary>
        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex) =>
            m_Clip == null ? new AnimatorClipInfo[0] : new[] { new AnimatorClipInfo { clip = m_Clip } };

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            float length = m_Clip == null ? 0 : m_Clip.length;
            return new AnimatorStateInfo { length = length, normalizedTime = length > 0 ? m_Time / length : 0 };
        }

        internal override void Advance()
        {
            if (enabled && m_Clip != null)
                m_Time += updateMode == AnimatorUpdateMode.UnscaledTime ? Time.unscaledDeltaTime : Time.deltaTime;
        }
    }
}
