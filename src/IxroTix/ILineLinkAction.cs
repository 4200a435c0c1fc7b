using ASETool;
using UnityEngine;
using VLabGeneralAbility;

namespace IxroTix
{
    /// <summary>
    /// 导线链接功能接口
    /// </summary>
    public interface ILineLinkAction : ISRBindEntity
    {
        /// <summary>
        /// 绑定导线端口
        /// </summary>
        /// <param name="portType">1.为前头 2.为尾头</param>
        void BindPoint(int portType, string path);

        /// <summary>
        /// 连接端口
        /// </summary>
        /// <param name="nodeLinkAgentAction"></param>
        /// <param name="nodeLinkAction"></param>
        void Link(ulong nodeLinkAgentID, ulong nodeLinkID, int portType);

        /// <summary>
        /// 取消连接端口
        /// </summary>
        /// <param name="nodeLinkAgentAction"></param>
        /// <param name="nodeLinkAction"></param>
        void UnLink(ulong nodeLinkAgentID, ulong nodeLinkID, int portType);

        /// <summary>
        /// Reports whether the port chosen by portType (1 front, 2 tail, as in BindPoint) is linked
        /// to that node link. It takes the same arguments as Link and UnLink.
        /// </summary>
        bool IsLink(ulong nodeLinkAgentID, ulong nodeLinkID, int portType);
    }
}
