using ASETool;
using System;
using UnityEngine;

namespace IxroTix
{
    public interface ICloseTouchAction : ISRBindEntity
    {
        /// <summary>
        /// 创建靠近检测
        /// </summary>
        /// <param name="entityID"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        int CreatCloseTouch(ulong entityID, string path);

        /// <summary>
        /// 绑定靠近反馈（距离/速度/角度）范围在0~1
        /// </summary>
        /// <param name="id"></param>
        /// <param name="rate"></param>
        void SetRate(int id, float rate);

        /// <summary>
        /// 靠近检测开始回调
        /// </summary>
        /// <param name="id"></param>
        /// <param name="action"></param>
        void SetOnBeginClose(int id, Action<ulong, string> action);

        /// <summary>
        /// 靠近检测靠近中回调
        /// </summary>
        /// <param name="id"></param>
        /// <param name="action"></param>
        void SetOnClose(int id, Action<ulong, string> action);

        /// <summary>
        /// 靠近检测结束回调
        /// </summary>
        /// <param name="id"></param>
        /// <param name="action"></param>
        void SetOnEndClose(int id, Action<ulong, string> action);

        //废弃
        void OnBeginMove(int id);

        void OnMoving(int id);

        void OnEndMove(int id);
    }
}
