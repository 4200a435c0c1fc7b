// Stand-in for Unity's legacy animation (Animation, AnimationState, AnimationClip). The clips are missing art:
// a placeholder clip has a name, a length and a frame rate. The frame loop advances each playing state's time
// by Time.deltaTime x speed and, at the clip's end, stops and rewinds it (WrapMode.Once). Nothing moves.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AnimationClip : Object
    {
        public float length { get; set; }
        public float frameRate { get; set; } = 60;
    }

    public class AnimationState
    {
        internal bool m_Playing;

        public AnimationClip clip { get; internal set; }
        public string name { get; internal set; }
        public float time { get; set; }
        public float speed { get; set; } = 1;
        public float length => clip.length;
    }

    public class Animation : Behaviour, IEnumerable
    {
        readonly List<AnimationState> m_States = new List<AnimationState>();

        public AnimationState this[string name] => m_States.FirstOrDefault(s => s.name == name);
        public IEnumerator GetEnumerator() => m_States.GetEnumerator();
        public AnimationClip GetClip(string name) => this[name]?.clip;
        public bool IsPlaying(string name) => this[name]?.m_Playing == true;

        public void AddClip(AnimationClip clip, string newName)
        {
            m_States.RemoveAll(s => s.name == newName);
            m_States.Add(new AnimationState { clip = clip, name = newName });
        }

        /// <summary>帧 [firstFrame, lastFrame] 截成新剪辑 newName</summary>
        public void AddClip(AnimationClip clip, string newName, int firstFrame, int lastFrame)
        {
            AddClip(new AnimationClip { name = newName, frameRate = clip.frameRate, length = (lastFrame - firstFrame) / clip.frameRate }, newName);
        }

        /// <summary>播放（同层其他剪辑停止）；已在播放的不回到开头</summary>
        public bool Play(string animation)
        {
            var state = this[animation];
            if (state == null)
            {
                Debug.LogError("The animation state " + animation + " could not be played because it couldn't be found!");
                return false;
            }
            foreach (var s in m_States.Where(s => s != state)) Rewind(s);
            state.m_Playing = true;
            return true;
        }

        public void Stop() => m_States.ForEach(Rewind);

        public void Stop(string name)
        {
            var state = this[name];
            if (state != null) Rewind(state);
        }

        static void Rewind(AnimationState s)
        {
            s.m_Playing = false;
            s.time = 0;
        }

        internal override void Advance()
        {
            if (!enabled) return;
            foreach (var s in m_States.Where(s => s.m_Playing))
            {
                s.time += Time.deltaTime * s.speed;
                if (s.time >= s.length) Rewind(s);
            }
        }
    }
}
