/*
 * Bridges Lua scripts to a rope system in which every public method forwards its arguments
 * unchanged to an SRVLLogicAction.IVLabRopeAction. Unlike the sibling components, it resolves the
 * action from the Autofac DependencyInjection container rather than through GetAction, and caches
 * it after the first lookup. Ropes are built by one of three collider-specific methods that share
 * the same link, mesh and strand parameters. Later calls such as ChangeLength, ExtendOrRetract,
 * ResizeColliderHeight and SetBody select a rope by its path string, whereas DestroyRope takes an
 * id string and DestroyAll takes no argument.
 */
using System;
using ASETool;
using AgentSystem;
using AgentAttributeInCSharp;
using UnityEngine;

namespace AgentSystemExtension
{
    class AgentComponent_VLabRopeController : AgentComponentBase
    {
        /// <summary>
        /// Null until first read through action; the resolved instance is then reused by every
        /// later call on this component.
        /// </summary>
        private SRVLLogicAction.IVLabRopeAction _action = null;
        private SRVLLogicAction.IVLabRopeAction action
        {
            get
            {
                // Resolve is called on the static container, so IVLabRopeAction must be registered
                // there before the first call that reaches this getter; Autofac throws if no
                // registration exists.
                if (_action == null)
                    _action = Autofac.ResolutionExtensions.Resolve<SRVLLogicAction.IVLabRopeAction>(Autofac.DependencyInjection.Container);
                return _action;
            }
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ALLOW)]
        public bool Bind(UInt64 entityID)
        {
            // The bool comes straight from the action, and nothing in this class records or checks
            // it.
            return action.Bind(entityID);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ALLOW)]
        public bool CreateController(UInt64 _entityId, string _path, string _name)
        {
            // Forwards the entity id, path and name unchanged; the result is the action's own.
            return action.CreateController(_entityId, _path, _name);
        }
        /// <summary>
        /// 球碰撞器的粗绳
        /// </summary>
        /// <param name="_path">绳索路径</param>
        /// <param name="_startPos">起点位置</param>
        /// <param name="_endPos">终点位置</param>
        /// <param name="_center">球碰撞器的位置</param>
        /// <param name="_cradius">球碰撞器的半径</param>
        /// <param name="_physicMat">组内碰撞器的物理材质</param>
        /// <param name="_maxLinkCount">最大环节数量</param>
        /// <param name="_linkSpacing">环节所占距离(在坐标轴上)</param>
        /// <param name="_prefabScale">环节全比例</param>
        /// <param name="_radius">环节半径</param>
        /// <param name="_ropeMat">绳的材质</param>
        /// <param name="_uvTile">uv拉伸度</param>
        /// <param name="_edgeCount">角的数量</param>
        /// <param name="_edgeDetail">边缘细节</param>
        /// <param name="_edgeIndent">边缘凹进程度</param>
        /// <param name="_strandCount">纤绳的数量</param>
        /// <param name="_strandOffset">纤绳之间的距离</param>
        /// <param name="_strandTwist">纤绳捆绑时的旋转度</param>
        /// <returns></returns>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ALLOW)]
        public bool CreateSphereColliderRope(string _path, UnityEngine.Vector3 _startPos, UnityEngine.Vector3 _endPos, UnityEngine.Vector3 _center, float _cradius, string _physicMat = null, int _maxLinkCount = 128, float _linkSpacing = 1f, float _prefabScale = 1f, float _radius = 1f, string _ropeMat = null, UnityEngine.Vector2 _uvTile = default(UnityEngine.Vector2), int _edgeCount = 6, int _edgeDetail = 1, int _edgeIndent = 4, int _strandCount = 1, float _strandOffset = 0.75f, float _strandTwist = 0f)
        {
            // Every argument is passed on in declared order. A call that leaves out trailing
            // arguments gets the defaults declared above: for example 128 links, spacing 1, scale
            // 1, six edges with detail 1 and indent 4, one strand with offset 0.75 and twist 0,
            // and a uvTile of (0,0) from default(Vector2).
            return action.CreateSphereColliderRope(_path,_startPos, _endPos, _center, _cradius, _physicMat, _maxLinkCount, _linkSpacing, _prefabScale, _radius, _ropeMat, _uvTile, _edgeCount, _edgeDetail, _edgeIndent, _strandCount, _strandOffset, _strandTwist);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ALLOW)]
        /// <summary>
        /// 盒子碰撞器的粗绳
        /// </summary>
        /// <param name="_path">绳索路径</param>
        /// <param name="_startPos">起点位置</param>
        /// <param name="_endPos">终点位置</param>
        /// <param name="_center">盒子碰撞器的位置</param>
        /// <param name="_size">盒子碰撞器的大小</param>
        /// <param name="_physicMat">组内碰撞器的物理材质</param>
        /// <param name="_maxLinkCount">最大环节数量</param>
        /// <param name="_linkSpacing">环节所占距离(在坐标轴上)</param>
        /// <param name="_prefabScale">环节全比例</param>
        /// <param name="_radius">环节半径</param>
        /// <param name="_ropeMat">绳的材质</param>
        /// <param name="_uvTile">uv拉伸度</param>
        /// <param name="_edgeCount">角的数量</param>
        /// <param name="_edgeDetail">边缘细节</param>
        /// <param name="_edgeIndent">边缘凹进程度</param>
        /// <param name="_strandCount">纤绳的数量</param>
        /// <param name="_strandOffset">纤绳之间的距离</param>
        /// <param name="_strandTwist">纤绳捆绑时的旋转度</param>
        /// <returns></returns>
        public bool CreateBoxColliderRope(string _path, UnityEngine.Vector3 _startPos, UnityEngine.Vector3 _endPos, UnityEngine.Vector3 _center, UnityEngine.Vector3 _size, string _physicMat = null, int _maxLinkCount = 128, float _linkSpacing = 1f, float _prefabScale = 1f, float _radius = 1f, string _ropeMat = null, UnityEngine.Vector2 _uvTile = default(UnityEngine.Vector2), int _edgeCount = 6, int _edgeDetail = 1, int _edgeIndent = 4, int _strandCount = 1, float _strandOffset = 0.75f, float _strandTwist = 0f)
        {
            // Takes the same parameter list as the sphere variant, except that the box collider is
            // sized by a Vector3 _size instead of a radius; everything after it is forwarded in
            // the same order.
            return action.CreateBoxColliderRope(_path,_startPos, _endPos, _center, _size, _physicMat, _maxLinkCount, _linkSpacing, _prefabScale, _radius, _ropeMat, _uvTile, _edgeCount, _edgeDetail, _edgeIndent, _strandCount, _strandOffset, _strandTwist);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ALLOW)]
        /// <summary>
        /// 膠囊碰撞器的粗繩
        /// </summary>
        /// <param name="_path">繩索路徑</param>
        /// <param name="_startPos">起點位置</param>
        /// <param name="_endPos">終點位置</param>
        /// <param name="_center">膠囊碰撞器的位置</param>
        /// <param name="_cradius">膠囊碰撞器的半徑</param>
        /// <param name="_height">膠囊碰撞器的長度</param>
        /// <param name="_direction">Capsule direction 膠囊方向 0 X 1 Y 2 Z</param>
        /// <param name="_physicMat">組內碰撞器的物理材質</param>
        /// <param name="_maxLinkCount">最大環節數量</param>
        /// <param name="_linkSpacing">環節所占距離(在坐標軸上)</param>
        /// <param name="_prefabScale">環節全比例</param>
        /// <param name="_radius">環節半徑</param>
        /// <param name="_ropeMat">繩的材質</param>
        /// <param name="_uvTile">uv拉伸度</param>
        /// <param name="_edgeCount">角的數量</param>
        /// <param name="_edgeDetail">邊緣細節</param>
        /// <param name="_edgeIndent">邊緣凹進程度</param>
        /// <param name="_strandCount">纖繩的數量</param>
        /// <param name="_strandOffset">纖繩之間的距離</param>
        /// <param name="_strandTwist">纖繩捆綁時的旋轉度</param>
        /// <returns></returns>
        public bool CreateCapsuleColliderRope(string _path, UnityEngine.Vector3 _startPos, UnityEngine.Vector3 _endPos, UnityEngine.Vector3 _center,float _cradius, float _height, int _direction = 0, string _physicMat = null, int _maxLinkCount = 128, float _linkSpacing = 1f, float _prefabScale = 1f, float _radius = 1f, string _ropeMat = null, UnityEngine.Vector2 _uvTile = default(UnityEngine.Vector2), int _edgeCount = 6, int _edgeDetail = 1, int _edgeIndent = 4, int _strandCount = 1, float _strandOffset = 0.75f, float _strandTwist = 0f)
        {
            // Adds _height and _direction after the collider radius. _direction defaults to 0,
            // which the doc comment maps to the X axis, with 1 for Y and 2 for Z. No range check
            // is made here, so any int, such as 3, reaches the action as given.
            return action.CreateCapsuleColliderRope(_path,_startPos, _endPos, _center,_cradius, _height, _direction , _physicMat, _maxLinkCount, _linkSpacing, _prefabScale, _radius, _ropeMat, _uvTile, _edgeCount, _edgeDetail, _edgeIndent, _strandCount, _strandOffset, _strandTwist);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ALLOW)]
        public void ChangeLength(string _path, float _targetLength)
        {
            // The rope is selected by _path, and _targetLength goes to the action without any
            // check on its sign or size.
            action.ChangeLength(_path,_targetLength);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ALLOW)]
        public void DestroyAll()
        {
            // Takes no argument, so what gets destroyed is decided entirely by the action.
            action.DestroyAll();
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ALLOW)]
        public void DestroyRope(string _id)
        {
            // Among the per-rope calls here, this is the only one keyed by an id string rather
            // than a path.
            action.DestroyRope(_id);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ALLOW)]
        public void ExtendOrRetract(string _path,float _speed)
        {
            // _speed is forwarded as given; this class attaches no meaning to its sign or units.
            action.ExtendOrRetract(_path,_speed);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ALLOW)]
        public void ResizeColliderHeight(string _path,float _h)
        {
            // _h passes straight through for the rope named by _path.
            action.ResizeColliderHeight(_path,_h);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ALLOW)]
        public void SetBody(string _path,bool _t)
        {
            // _t passes straight through for the rope named by _path.
            action.SetBody(_path,_t);
        }


    }
}
