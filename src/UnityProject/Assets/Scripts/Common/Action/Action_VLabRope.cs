/*
 * Keeps a per-instance table of rope wrappers keyed by the path string a caller passes, and
 * forwards rope commands to the wrapper registered under that path. CreateController must run
 * first for a path: it records the entity id and adds a CVLabRope built on that entity's agent
 * object. The box, capsule and sphere collider builders then look the path up and hand that
 * wrapper the stored entity id with their settings, returning false for an unknown path. The
 * length, collider height, body and extend/retract calls do nothing for unknown paths, and
 * DestroyRope and DestroyAll only drop entries from the table.
 */
using SRVLAdapter.VLab;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using SRVLLogicAction;
using Autofac;
using UnityEngine.UI;
using ASETool;
using IxroTix;

namespace IxroTix
{
    [Register(Singleton = false)]
    internal class Action_VLabRope : CommonAbilityBase, IVLabRopeAction, ISRBindEntity
    {
        /// <summary>
        /// One field shared by every rope in the table, and each CreateController call overwrites
        /// it. If paths are registered for two entities, the collider builders pass the second
        /// entity's id even for the first path.
        /// </summary>
        private ulong entityID;
        /// <summary>
        /// Keyed by the exact path string, since the StringBuilder steps in each method rebuild the
        /// same text. So "Rope/A" and "Rope/A/" are different entries.
        /// </summary>
        private Dictionary<string, CVLabRope> ropeDic = new Dictionary<string, CVLabRope>();
        /// <summary>
        /// Registers a wrapper for _path if none exists and reports whether the table then holds
        /// one for it. _name reaches the wrapper as its package name only when a new entry is
        /// created.
        /// </summary>
        public bool CreateController(ulong _entityId, string _path, string _name)
        {
            //用entityID来当路径前缀 之后的路径索引只传一个子集路径_path即可
            entityID = _entityId;
            StringBuilder ropePath = new StringBuilder();
            ropePath.Append(_path);
            string ropeId = ropePath.ToString();
            
            // A duplicate path keeps the existing wrapper and ignores _name, but entityID has
            // already been replaced by _entityId above.
            if (!ropeDic.ContainsKey(ropeId))
            {
                var ropeItem = new CVLabRope(EntityMgr.GetAgentById(_entityId).agentObj, _path);
                ropeItem.SetPackageName(_name);
                ropeDic.Add(ropeId, ropeItem);
                // A freshly constructed object is never null, so a new registration returns true.
                return ropeItem != null;
            }

            return ropeDic[ropeId] != null;
        }



        /// <summary>
        /// 初始化一条绳索实例
        /// </summary>
        public bool CreateBoxColliderRope(
                          string _goPath,
                         Vector3 _startPos, Vector3 _endPos
                      , Vector3 _center, Vector3 _size
                      , string _physicMat = null
                      , int _maxLinkCount = 128
                      , float _linkSpacing = 1f, float _prefabScale = 1f, float _radius = 1f
                      , string _ropeMat = null, Vector2 _uvTile = default(Vector2)
                      , int _edgeCount = 6, int _edgeDetail = 1, int _edgeIndent = 4
                      , int _strandCount = 1, float _strandOffset = .75f, float _strandTwist = 0)
        {
            //should have a ropeobject
            StringBuilder ropePath = new StringBuilder();
            ropePath.Append(_goPath);
            string ropeId = ropePath.ToString();


            // Without an earlier CreateController for this exact path there is no wrapper, and
            // nothing is built.
            if (!ropeDic.ContainsKey(ropeId))
                return false;

            // Passes entityID as last set by CreateController, together with _goPath and the box
            // centre and size. Defaults such as 128 links and 6 edges are the ones declared on
            // this method.
            return ropeDic[ropeId].CreateBoxColliderRope(
                                  entityID,
                                  _goPath, _startPos, _endPos
                                , _center, _size
                                , _physicMat
                                , _maxLinkCount
                                , _linkSpacing, _prefabScale, _radius
                                , _ropeMat, _uvTile
                                , _edgeCount, _edgeDetail, _edgeIndent
                                , _strandCount, _strandOffset, _strandTwist);
        }

        /// <summary>
        /// 创建一条胶囊碰撞器挂载的绳索
        /// </summary>
        public bool CreateCapsuleColliderRope(
                                string _goPath
                               , Vector3 _startPos, Vector3 _endPos
                               , Vector3 _center, float _cradius, float _height
                               , int _direction = 0
                               , string _physicMat = null
                               , int _maxLinkCount = 128
                               , float _linkSpacing = 1f, float _prefabScale = 1f, float _radius = 1f, string _ropeMat = null
                               , Vector2 _uvTile = default(Vector2)
                               , int _edgeCount = 6, int _edgeDetail = 1, int _edgeIndent = 4
                               , int _strandCount = 1, float _strandOffset = .75f, float _strandTwist = 0)
        {
            //should have a ropeobject
            StringBuilder ropePath = new StringBuilder();
            ropePath.Append(_goPath);
            string ropeId = ropePath.ToString();

            if (!ropeDic.ContainsKey(ropeId))
                return false;

            // Same lookup as the box version, but the collider is described by _cradius and
            // _height, plus _direction, which defaults to 0.
            return ropeDic[ropeId].CreateCapsuleColliderRope(entityID
                                , _goPath, _startPos, _endPos
                                , _center, _cradius, _height, _direction
                                , _physicMat, _maxLinkCount
                                , _linkSpacing, _prefabScale, _radius, _ropeMat
                                , _uvTile
                                , _edgeCount, _edgeDetail, _edgeIndent
                                , _strandCount, _strandOffset, _strandTwist);
        }
        /// <summary>
        /// 创建一条球形碰撞器挂载的绳索
        /// </summary>
        public bool CreateSphereColliderRope(string _goPath
                                 , Vector3 _startPos, Vector3 _endPos
                                 , Vector3 _center, float _cradius
                                 , string _physicMat = null
                                 , int _maxLinkCount = 128
                                 , float _linkSpacing = 1f, float _prefabScale = 1f, float _radius = 1f, string _ropeMat = null
                                 , Vector2 _uvTile = default(Vector2)
                                 , int _edgeCount = 6, int _edgeDetail = 1, int _edgeIndent = 4
                                 , int _strandCount = 1, float _strandOffset = .75f, float _strandTwist = 0)
        {
            //should have a ropeobject
            StringBuilder ropePath = new StringBuilder();
            ropePath.Append(_goPath);
            string ropeId = ropePath.ToString();

            if (!ropeDic.ContainsKey(ropeId))
                return false;

            // Sphere variant: only the centre and _cradius describe the collider, and the other
            // settings match the other builders.
            return ropeDic[ropeId].CreateSphereColliderRope(
                              entityID
                            , _goPath, _startPos, _endPos
                            , _center, _cradius
                            , _physicMat, _maxLinkCount, _linkSpacing, _prefabScale, _radius, _ropeMat
                            , _uvTile
                            , _edgeCount, _edgeDetail, _edgeIndent
                            , _strandCount, _strandOffset, _strandTwist);
        }
        public void ChangeLength(string _path, float _targetLength)
        {
            StringBuilder ropePath = new StringBuilder();
            ropePath.Append(_path);
            string ropeId = ropePath.ToString();
            // Unknown paths are ignored silently, so the caller gets no signal that nothing
            // changed. The same holds for the three methods below.
            if (ropeDic.ContainsKey(ropeId))
            {
                ropeDic[ropeId].ChangeLength( _targetLength);
            }
        }
        public void ResizeColliderHeight(string _path, float _h)
        {
            StringBuilder ropePath = new StringBuilder();
            ropePath.Append(_path);
            string ropeId = ropePath.ToString();
            if (ropeDic.ContainsKey(ropeId))
            {
                ropeDic[ropeId].ResizeColliderHeight(_h);
            }
        }
        public void SetBody(string _path, bool _t)
        {
            StringBuilder ropePath = new StringBuilder();
            ropePath.Append(_path);
            string ropeId = ropePath.ToString();
            if (ropeDic.ContainsKey(ropeId))
            {
                ropeDic[ropeId].SetBody(_t);
            }
        }
        public void ExtendOrRetract(string _path, float _speed)
        {
            StringBuilder ropePath = new StringBuilder();
            ropePath.Append(_path);
            string ropeId = ropePath.ToString();
            if (ropeDic.ContainsKey(ropeId))
            {
                ropeDic[ropeId].ExtendOrRetract( _speed);
            }
        }
        /// <summary>
        /// 销毁单个绳索实例
        /// </summary>
        /// <param name="_id"></param>
        public void DestroyRope(string _id)
        {
            // _id is used directly as the table key, so it must match the path given to
            // CreateController. Removal only drops the entry, and every path call then treats the
            // rope as unknown until it is registered again.
            if (ropeDic.ContainsKey(_id))
                ropeDic.Remove(_id);
        }
        /// <summary>
        /// 销毁所有绳索实例
        /// </summary>
        public void DestroyAll()
        {
            // Empties the table but leaves entityID at its last value.
            if(ropeDic!=null)
                ropeDic.Clear();
        }
    }
}
