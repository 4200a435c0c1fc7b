using ASETool;
using UnityEngine;
namespace IxroTix
{
    public interface IPathTrackCtrlAction :ISRBindEntity
    {

        void InitPath(string path,string _clonePath);
        /// <summary>
        /// 开始计算轨迹点
        /// </summary>
        void StartDrawTrack();
        /// <summary>
        /// 停止计算轨迹点
        /// </summary>
        void StopDrawTrack();
        /// <summary>
        /// 清除投射路径预测线
        /// </summary>
        void CleanTrack();
        /// <summary>
        /// 投射轨迹色块定位更新
        /// </summary>
        void SetCurrentActive();
        void SetLineWidth(float value);
    }
}
