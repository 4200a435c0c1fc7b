/*
 * Defines interchangeable point generators for effect markers: callers ask for point i of n, and
 * each shape maps that index to a local position. The sphere shapes place points by index alone,
 * so the same i and n always give the same point. The box, and the distance along the cone, use
 * Random and change on every call. Mesh points cycle through the vertices once i passes their
 * count.
 */
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 静电标记（粒子）发射器形状：给出第 i 个（共 n 个）标记在特效本地空间的位置
    /// </summary>
    public abstract class EffectShape
    {
        public abstract Vector3 GetPoint(int i, int n);

        /// <summary>单位球面上均匀分布的第 i 个点（斐波那契球）</summary>
        protected static Vector3 SpherePoint(int i, int n, bool upperHalf)
        {
            // y steps evenly from near 1 toward −1 for the full sphere, or toward 0 for the upper
            // half; e.g. a full sphere with n = 4 gives y = 0.75, 0.25, −0.25, −0.75.
            float y = upperHalf ? 1f - (i + 0.5f) / n : 1f - 2f * (i + 0.5f) / n;
            float r = Mathf.Sqrt(Mathf.Max(0, 1 - y * y));
            // Each index turns by a fixed angle, so consecutive points spiral around the axis
            // instead of lining up.
            float a = i * 2.39996323f;
            return new Vector3(r * Mathf.Cos(a), y, r * Mathf.Sin(a));
        }
    }

    /// <summary>球面</summary>
    public class SphereEffectShape : EffectShape
    {
        private readonly float _radius;
        public SphereEffectShape(float radius) { _radius = radius; }
        public override Vector3 GetPoint(int i, int n) => SpherePoint(i, n, false) * _radius;
    }

    /// <summary>上半球面（+Y）</summary>
    public class HemisphereEffectShape : EffectShape
    {
        private readonly float _radius;
        public HemisphereEffectShape(float radius) { _radius = radius; }
        public override Vector3 GetPoint(int i, int n) => SpherePoint(i, n, true) * _radius;
    }

    /// <summary>长方体内部（随机）</summary>
    public class BoxEffectShape : EffectShape
    {
        private readonly Vector3 _size;
        public BoxEffectShape(Vector3 size) { _size = size; }
        /// <summary>
        /// Each component lies between −0.5 and 0.5 times the size, centred on the origin.
        /// </summary>
        public override Vector3 GetPoint(int i, int n) =>
            Vector3.Scale(_size, new Vector3(Random.value - 0.5f, Random.value - 0.5f, Random.value - 0.5f));
    }

    /// <summary>圆锥：底圆半径 radius 在原点，沿 +Y 以半角 angle 张开，长 length</summary>
    public class ConeEffectShape : EffectShape
    {
        private readonly float _angle, _radius, _length;
        public ConeEffectShape(float angle, float radius, float length) { _angle = angle; _radius = radius; _length = length; }

        public override Vector3 GetPoint(int i, int n)
        {
            float a = 2 * Mathf.PI * i / n;
            Vector3 rim = new Vector3(Mathf.Cos(a), 0, Mathf.Sin(a));
            float along = _length * Random.value;
            // The ring radius widens with height by the tangent of the half angle; e.g. radius 1,
            // angle 45 and along = 2 give a ring radius of 3 at height 2.
            return rim * (_radius + along * Mathf.Tan(_angle * Mathf.Deg2Rad)) + Vector3.up * along;
        }
    }

    /// <summary>网格顶点沿法线外推 normalOffset</summary>
    public class MeshEffectShape : EffectShape
    {
        private readonly Vector3[] _vertices, _normals;
        private readonly float _offset;
        public MeshEffectShape(Vector3[] vertices, Vector3[] normals, float normalOffset) { _vertices = vertices; _normals = normals; _offset = normalOffset; }

        public override Vector3 GetPoint(int i, int n)
        {
            if (_vertices.Length == 0)
                return Vector3.zero;
            // Indices wrap around, and a vertex without a matching normal gets no offset.
            int k = i % _vertices.Length;
            return _vertices[k] + (k < _normals.Length ? _normals[k].normalized * _offset : Vector3.zero);
        }
    }

    /// <summary>本地 XZ 平面上半径 radius、角度 arc 的圆弧</summary>
    public class CircleEffectShape : EffectShape
    {
        private readonly float _radius, _arc;
        public CircleEffectShape(float radius, float arc) { _radius = radius; _arc = arc; }

        public override Vector3 GetPoint(int i, int n)
        {
            // For a full circle the n points are spaced 360/n degrees apart, so the first and last
            // do not coincide. A partial arc includes both end points, e.g. arc 90 with n = 3
            // gives 0, 45 and 90 degrees. A single point sits at angle 0.
            float a = _arc * Mathf.Deg2Rad * (_arc >= 360f ? (float)i / n : n > 1 ? (float)i / (n - 1) : 0);
            return new Vector3(Mathf.Cos(a), 0, Mathf.Sin(a)) * _radius;
        }
    }
}
