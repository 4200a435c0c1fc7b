/*
 * Creates rope components under given objects, configures them with collider and rope materials
 * loaded from Resources, and keeps each created rope in a list. Length, collider, kinematic and
 * speed changes are then applied to every rope still alive. SetPackageName must come before the
 * collider-settings and creation calls, because Load builds its path from the package name at the
 * moment it is called. Update applies the continuous extend or retract speed each frame.
 */
using System.Collections.Generic;
using PicoGames.QuickRopes;
using UnityEngine;

namespace VLabGeneralAbility.Rope
{
    /// <summary>
    /// 绳索控制器：在本物体下创建物理绳（带碰撞器的环节链 + 绳子网格），可加长、缩短、冻结
    /// </summary>
    public class VLabRope : MonoBehaviour
    {
        /// <summary>
        /// Ropes destroyed elsewhere stay in this list until Each prunes them.
        /// </summary>
        private readonly List<QuickRope> _ropes = new List<QuickRope>();
        private string _packageName;
        private float _speed;

        /// <summary>物理材质、绳子材质从该资源包按名字加载（Resources 路径 "包名/名字"）</summary>
        public void SetPackageName(string name) => _packageName = name;

        public ColliderSettings NewBoxColliderSettings(Vector3 center, Vector3 size, string physicMat) =>
            new ColliderSettings { type = QuickRope.ColliderType.Box, center = center, size = size, physicsMaterial = Load<PhysicMaterial>(physicMat) };

        public ColliderSettings NewSphereColliderSettings(Vector3 center, float radius, string physicMat) =>
            new ColliderSettings { type = QuickRope.ColliderType.Sphere, center = center, radius = radius, physicsMaterial = Load<PhysicMaterial>(physicMat) };

        public ColliderSettings NewCapsuleColliderSettings(Vector3 center, float radius, float height, ColliderSettings.Direction dir, string physicMat) =>
            new ColliderSettings { type = QuickRope.ColliderType.Capsule, center = center, radius = radius, height = height, direction = dir, physicsMaterial = Load<PhysicMaterial>(physicMat) };

        /// <summary>从 start 到 end（本物体本地坐标）每隔 linkSpacing 一节，节数 min(maxLinkCount, ceil(长度/间距)+1)</summary>
        public QuickRope CreateRope(GameObject ropeObj, Vector3 start, Vector3 end, ColliderSettings cs, int maxLinkCount, float linkSpacing,
            float prefabScale, float radius, string ropeMat, Vector2 uvTile, int edgeCount, int edgeDetail, int edgeIndent,
            int strandCount, float strandOffset, float strandTwist)
        {
            // Invalid input returns null without adding any component to ropeObj.
            if (ropeObj == null || cs == null || maxLinkCount < 1 || linkSpacing <= 0)
                return null;
            QuickRope rope = ropeObj.AddComponent<QuickRope>();
            rope.colliderSettings = cs;
            rope.maxLinkCount = maxLinkCount;
            rope.linkSpacing = linkSpacing;
            rope.prefabScale = prefabScale;
            rope.radius = radius;
            rope.material = Load<Material>(ropeMat);
            rope.uvTile = uvTile;
            rope.edgeCount = edgeCount;
            rope.edgeDetail = edgeDetail;
            rope.edgeIndent = edgeIndent;
            rope.strandCount = strandCount;
            rope.strandOffset = strandOffset;
            rope.strandTwist = strandTwist;
            // Generate runs after every setting is assigned, so the links and mesh are built from
            // those values.
            rope.Generate(start, end);
            _ropes.Add(rope);
            return rope;
        }

        /// <summary>
        /// Every rope gets the same absolute length.
        /// </summary>
        public void ChangeLength(float length) => Each(r => r.SetLength(length));

        /// <summary>每帧长度变化 speed·dt：大于 0 伸长，小于 0 收缩，0 停止</summary>
        public void ExtendOrRetract(float speed) => _speed = speed;

        public void ResizeColliderHeight(float h) => Each(r => r.ResizeColliderHeight(h));

        /// <summary>true：环节为受重力的模拟刚体；false：运动学刚体，即冻结</summary>
        public void SetBody(bool simulated) => Each(r => r.SetKinematic(!simulated));

        private void Update()
        {
            // Speed 0.5 with a frame time of 0.02 adds 0.01 to each rope's current length per
            // frame.
            if (_speed != 0)
                Each(r => r.SetLength(r.Length + _speed * Time.deltaTime));
        }

        private void Each(System.Action<QuickRope> act)
        {
            // Destroyed ropes compare equal to null and are removed before the action runs.
            _ropes.RemoveAll(r => r == null);
            foreach (var rope in _ropes)
                act(rope);
        }

        private T Load<T>(string name) where T : Object =>
            string.IsNullOrEmpty(name) ? null : Resources.Load(_packageName + "/" + name) as T;
    }
}
