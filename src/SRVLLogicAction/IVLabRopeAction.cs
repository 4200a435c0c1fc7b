using ASETool;
using System;
using UnityEngine;
namespace SRVLLogicAction
{
    /// <summary>
    /// The Create methods use the same defaults as CVLabRope: up to 128 links at spacing 1, scale
    /// and radius 1, 6 edges, detail 1, indent 4, and one strand with offset 0.75 and no twist. A
    /// default _uvTile is (0, 0). Unlike CVLabRope, they take no entity id, and the rope is picked
    /// by _path.
    /// </summary>
    public interface IVLabRopeAction : ISRBindEntity
    {
        /// <summary>
        /// 创建绳子的控制器
        /// </summary>
        /// <param name="_path"></param>
        /// <param name="_name"></param>
        /// <returns></returns>
        bool CreateController( UInt64 _entityId, string _path, string _name);
        /// <summary>
        /// 创建一个盒体碰撞的绳子
        /// </summary>
        /// <param name="_path">绳子预制体的路径</param>
        /// <param name="_startPos">一端起点</param>
        /// <param name="_endPos">另一端终点</param>
        /// <param name="_center">碰撞盒的中心点</param>
        /// <param name="_size">碰撞盒的尺寸</param>
        /// <param name="_physicMat">碰撞盒的物理材质</param>
        /// <param name="_maxLinkCount">碰撞盒节点最大数量</param>
        /// <param name="_linkSpacing">节相邻点之间的碰撞盒节点的间距</param>
        /// <param name="_prefabScale">碰撞盒预制体的缩放比例</param>
        /// <param name="_radius">绳子mesh的半径</param>
        /// <param name="_ropeMat">绳子的材质</param>
        /// <param name="_uvTile">绳子mesh的纹理</param>
        /// <param name="_edgeCount">以中心为原点，每个端点到中心的绳子mesh横截面端点数量</param>
        /// <param name="_edgeDetail">绳子mesh端点内缩权重</param>
        /// <param name="_edgeIndent">绳子mesh绘制的着色面</param>
        /// <param name="_strandCount">绳子股数</param>
        /// <param name="_strandOffset">绳子麻花状的偏移值，（0，1）之间</param>
        /// <param name="_strandTwist">绳子每股的麻花程度</param>
        /// <returns></returns>
        bool CreateBoxColliderRope(string _path,
            Vector3 _startPos, Vector3 _endPos, Vector3 _center, Vector3 _size, string _physicMat = null,
            int _maxLinkCount = 128, float _linkSpacing = 1, float _prefabScale = 1, float _radius = 1,
            string _ropeMat = null, Vector2 _uvTile = default(Vector2), int _edgeCount = 6, int _edgeDetail = 1, int _edgeIndent = 4,
            int _strandCount = 1, float _strandOffset = 0.75f, float _strandTwist = 0);
        /// <summary>
        /// 创建一个胶囊体碰撞的绳子
        /// </summary>
        /// <param name="_path">绳子预制体的路径</param>
        /// <param name="_startPos">一端起点</param>
        /// <param name="_endPos">另一端终点</param>
        /// <param name="_center">碰撞盒的中心点</param>
        /// <param name="_cradius">碰撞盒的半径</param>
        /// <param name="_height">碰撞盒的高度</param>
        /// <param name="_direction">碰撞胶囊方向 x：0 y：1 z：2</param>
        /// <param name="_physicMat">碰撞盒的物理材质</param>
        /// <param name="_maxLinkCount">碰撞盒节点最大数量</param>
        /// <param name="_linkSpacing">节相邻点之间的碰撞盒节点的间距</param>
        /// <param name="_prefabScale">碰撞盒预制体的缩放比例</param>
        /// <param name="_radius">绳子mesh的半径</param>
        /// <param name="_ropeMat">绳子的材质</param>
        /// <param name="_uvTile">绳子mesh的纹理</param>
        /// <param name="_edgeCount">以中心为原点，每个端点到中心的绳子mesh横截面端点数量</param>
        /// <param name="_edgeDetail">绳子mesh端点内缩权重</param>
        /// <param name="_edgeIndent">绳子mesh绘制的着色面</param>
        /// <param name="_strandCount">绳子股数</param>
        /// <param name="_strandOffset">绳子麻花状的偏移值，（0，1）之间</param>
        /// <param name="_strandTwist">绳子每股的麻花程度</param>
        /// <returns></returns>
        bool CreateCapsuleColliderRope(string _path,
            Vector3 _startPos, Vector3 _endPos, Vector3 _center, float _cradius, float _height, int _direction = 0, string _physicMat = null,
            int _maxLinkCount = 128, float _linkSpacing = 1, float _prefabScale = 1, float _radius = 1,
            string _ropeMat = null, Vector2 _uvTile = default(Vector2), int _edgeCount = 6, int _edgeDetail = 1, int _edgeIndent = 4,
            int _strandCount = 1, float _strandOffset = 0.75f, float _strandTwist = 0);
        /// <summary>
        /// 创建一个球体碰撞的绳子
        /// </summary>
        /// <param name="_path">绳子预制体的路径</param>
        /// <param name="_startPos">一端起点</param>
        /// <param name="_endPos">另一端终点</param>
        /// <param name="_center">碰撞盒的中心点</param>
        /// <param name="_cradius">碰撞盒的半径</param>
        /// <param name="_physicMat">碰撞盒的物理材质</param>
        /// <param name="_maxLinkCount">碰撞盒节点最大数量</param>
        /// <param name="_linkSpacing">节相邻点之间的碰撞盒节点的间距</param>
        /// <param name="_prefabScale">碰撞盒预制体的缩放比例</param>
        /// <param name="_radius">绳子mesh的半径</param>
        /// <param name="_ropeMat">绳子的材质</param>
        /// <param name="_uvTile">绳子mesh的纹理</param>
        /// <param name="_edgeCount">以中心为原点，每个端点到中心的绳子mesh横截面端点数量</param>
        /// <param name="_edgeDetail">绳子mesh端点内缩权重</param>
        /// <param name="_edgeIndent">绳子mesh绘制的着色面</param>
        /// <param name="_strandCount">绳子股数</param>
        /// <param name="_strandOffset">绳子麻花状的偏移值，（0，1）之间</param>
        /// <param name="_strandTwist">绳子每股的麻花程度</param>
        /// <returns></returns>
        bool CreateSphereColliderRope(string _path,
            Vector3 _startPos, Vector3 _endPos, Vector3 _center, float _cradius, string _physicMat = null,
            int _maxLinkCount = 128, float _linkSpacing = 1, float _prefabScale = 1, float _radius = 1,
            string _ropeMat = null, Vector2 _uvTile = default(Vector2), int _edgeCount = 6, int _edgeDetail = 1, int _edgeIndent = 4,
            int _strandCount = 1, float _strandOffset = 0.75f, float _strandTwist = 0);
        /// <summary>
        /// 延长或收缩绳子的碰撞盒
        /// </summary>
        /// <param name="_path"></param>
        /// <param name="_targetLength"></param>
        void ChangeLength(string _path, float _targetLength);
        void SetBody(string _path, bool _t);
        /// <summary>
        /// 延长或收起绳子
        /// </summary>
        /// <param name="_path"></param>
        /// <param name="_speed">速度</param>
        void ExtendOrRetract(string _path,  float _speed);
        /// <summary>
        /// 改变碰撞盒的高度
        /// </summary>
        /// <param name="_path"></param>
        /// <param name="_h"></param>
        void ResizeColliderHeight(string _path, float _h);
        /// <summary>
        /// Only DestroyRope picks a rope by id; the other per-rope calls take a path.
        /// </summary>
        void DestroyRope(string _id);
        void DestroyAll();
    }
}
