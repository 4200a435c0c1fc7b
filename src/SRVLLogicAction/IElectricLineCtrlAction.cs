using ASETool;
using System.Collections.Generic;
using UnityEngine;
namespace SRVLLogicAction
{
    /// <summary>
    /// Every method after the two Create calls takes an int electId to pick the line set. The
    /// Create calls return an int.
    /// </summary>
    public interface IElectricLineCtrlAction: ISRBindEntity
    {
        /// <summary>
        /// 创建电场线
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        int CreateElectric(string path,float lineWidth,float arrowWidth);
        /// <summary>
        /// 创建磁场线
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        int CreateMagnetic(string path, float lineWidth, float arrowWidth);
        /// <summary>
        /// 初始化抛射点节点
        /// </summary>
        void InitTouPiXie(int electId, string path01, string path02);
        /// <summary>
        /// A list form of the two-path InitTouPiXie above.
        /// </summary>
        void InitTouPiXie(int electId, List<string> path);
        void Stop(int electId);
        void SetDistance(int electId, float dis);
        /// <summary>
        /// Hide and Show both default to mode 0.
        /// </summary>
        void Hide(int electId, int mode = 0);
        void Show(int electId, int mode = 0);
        /// <summary>
        /// 绘制立体电场线
        /// </summary>
        /// <param name="data"></param>
        /// <param name="maxPoints">线条点数（最多15个点）</param>
        /// <param name="stepDistance">步长</param>
        void DrawElectrofield(int electId, List<Vector3> data,int maxPoints,float stepDistance);
        /// <summary>
        /// 绘制立体磁场线
        /// </summary>
        /// <param name="data"></param>
        /// <param name="maxPoints">点数 </param>
        /// <param name="stepDistance">步长</param>
        void DrawMagneticfield(int electId, List<Vector3> data, int maxPoints, float stepDistance);
        /// <summary>
        /// 绘制抛射线
        /// </summary>
        /// <param name="list"></param>
        /// <param name="maxPoints">线条点数（最多15个点）</param>
        /// <param name="stepDistance">步长</param>
        void DrawElectroTouFaXie(int electId, List<Vector3> list,int maxPoints,float stepDistance);
        void SetOnXSDCXChange(int electId, System.Action<object> act);
        void SetOnXSCGXChange(int electId, System.Action<object> act);
    }
}
