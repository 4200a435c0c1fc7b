/*
 * Adds a PathTrackCtrl component to a root object and forwards calls to it: path setup, starting
 * and stopping the drawing, clearing, activation and line width.
 */
using UnityEngine;
using VLabGeneralAbility;

namespace IxroTix
{
    public class CPathTrackCtrl
    {
        private PathTrackCtrl _obj;

        public CPathTrackCtrl(GameObject rootObject)
        {
            // Every call on this wrapper goes to this single component on rootObject; InitPath is
            // a separate step after construction.
            _obj = rootObject.AddComponent<PathTrackCtrl>();
        }

        public int GetID()
        {
            return _obj.GetInstanceID();
        }

        /// <summary>
        /// 初始化路径
        /// </summary>
        public void InitPath(string path, string clonePath)
        {
            // path and clonePath are passed through as given, with no check made here.
            _obj.InitPath(path, clonePath);
        }

        /// <summary>
        /// 开始绘制轨迹
        /// </summary>
        public void StartDrawTrack()
        {
            _obj.StartDrawTrack();
        }

        /// <summary>
        /// 停止绘制轨迹
        /// </summary>
        public void StopDrawTrack()
        {
            _obj.StopDrawTrack();
        }

        /// <summary>
        /// 清除轨迹
        /// </summary>
        public void CleanTrack()
        {
            _obj.CleanTrack();
        }

        /// <summary>
        /// 激活当前轨迹
        /// </summary>
        public void SetCurrentActive()
        {
            _obj.SetCurrentActive();
        }

        /// <summary>
        /// 设置线路粗细
        /// </summary>
        public void SetLineWidth(float value)
        {
            _obj.SetLineWidth(value);
        }
    }
}
