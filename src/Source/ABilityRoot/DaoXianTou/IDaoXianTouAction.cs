using ASETool;
using System;
using UnityEngine;
using VLabGeneralAbility;

namespace IxroTix
{
    /// <summary>
    /// 导线头接口
    /// </summary>
    public interface IDaoXianTouAction : ISRBindEntity
    {
        int[] CreatePair(string startPath, string endPath);

        /// <summary>
        /// 导线插头吸附检测范围
        /// </summary>
        float DetectAbsorbRange { set; get; }

        /// <summary>
        /// 导线插头提示检测范围
        /// </summary>
        float DetectRange { set; get; }

        /// <summary>
        /// 吸附成功回调
        /// </summary>
        /// <param name="nodeId"></param>
        /// <param name="postId"></param>
        void SetAbsorbCallback(Action<int, int> callback);

        /// <summary>
        /// 取消吸附回调
        /// </summary>
        /// <param name="nodeId"></param>
        /// <param name="postId"></param>
        void SetUnAbsorbCallback(Action<int, int> callback);

        /// <summary>
        /// 吸附失败回调
        /// </summary>
        /// <param name="nodeId"></param>
        /// <param name="postId"></param>
        void SetAbsorbFailCallback(Action<int, int> callback);

        /// <summary>
        /// 直接吸附必要端口，端口为空时不吸附
        /// </summary>
        /// <param name="nodeId"></param>
        /// <param name="postId"></param>
        bool DirectAbsorb(int nodeId, int postId);

        /// <summary>
        /// 取消吸附，如果不存在吸附的端口，调用导致未定义
        /// </summary>
        /// <param name="nodeId"></param>
        void TryUnAbsorb(int nodeId);

        void StartDetect(int nodeId);

        void StopDetect(int nodeId);

        void SetEffectActive(int nodeId, bool active);

        void LightAllJieXianZhu(bool light);

        void RefreshPosition();

        void SetStartColliderSize(Vector3 center, Vector3 size);
        void SetEndColliderSize(Vector3 center, Vector3 size);
    }
}
