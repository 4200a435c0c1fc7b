/*
 * Cycles an index through a list of phenomenon type names, one step per frame while playing.
 * SetPhenomenonTypes loads the list and starts or stops the cycle, and Dispose stops it and
 * removes the component.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ASEAgentClipObject
{
    /// <summary>
    /// 加料器循环现象：循环播放给定类型的现象，Dispose 停止并移除
    /// </summary>
    public class SolidParticlePhenomenon : MonoBehaviour
    {
        public List<string> Types { get; } = new List<string>();
        public bool IsPlaying { get; private set; }
        /// <summary>
        /// 循环中正在播放的类型的序号，每帧换下一个
        /// </summary>
        public int Current { get; private set; }

        /// <summary>
        /// The names are copied, so later edits to the caller's list do not reach Types, and an
        /// empty list returns false.
        /// </summary>
        public bool SetPhenomenonTypes(List<string> types)
        {
            Types.Clear();
            Types.AddRange(types);
            Current = 0;
            IsPlaying = Types.Count > 0;
            return IsPlaying;
        }

        public void Dispose()
        {
            IsPlaying = false;
            Types.Clear();
            Destroy(this);
        }

        private void Update()
        {
            if (IsPlaying)
            {
                // With three types, Current runs 0, 1, 2, 0, … one step per Update.
                Current = (Current + 1) % Types.Count;
            }
        }
    }
}
