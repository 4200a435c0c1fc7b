/*
 * Exposes path-track control by forwarding each call to a single CPathTrackCtrl built around GO.
 * Each instance of this class holds its own controller, so two instances never share track state.
 */
namespace IxroTix
{
    using ASETool;
    using Autofac;
    using UnityEngine;

    [RegisterAttribute(Singleton = false)]
    internal class CPathTrackCtrlAction : CommonAbilityBase, IPathTrackCtrlAction
    {
        private CPathTrackCtrl _work = null;

        /// <summary>
        /// Creates the controller on first access, so whichever method runs first builds it; every
        /// later call reuses that same instance.
        /// </summary>
        private CPathTrackCtrl work
        {
            get
            {
                if (_work == null)
                {
                    _work = new CPathTrackCtrl(GO);
                }
                return _work;
            }
        }

        public void InitPath(string path, string clonePath)
        {
            work.InitPath(path, clonePath);
        }

        public void StartDrawTrack()
        {
            work.StartDrawTrack();
        }

        public void StopDrawTrack()
        {
            work.StopDrawTrack();
        }

        public void CleanTrack()
        {
            work.CleanTrack();
        }

        public void SetCurrentActive()
        {
            work.SetCurrentActive();
        }
        public void SetLineWidth(float value)
        {
            work.SetLineWidth(value);
        }
    }
}
