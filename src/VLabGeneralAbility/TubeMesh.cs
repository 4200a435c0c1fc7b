/*
 * Geometry helpers for tube meshes and segment colliders, in local space. AddRing appends one ring
 * of vertices around a centre, oriented by the two directions that Frame picks. Tangent gives a
 * direction at a path point. Triangles indexes the quads between consecutive rings laid out one
 * after another. SegmentCollider gives a straight segment its own box collider.
 */
using System.Collections.Generic;
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 沿折线/曲线生成管状网格与线段碰撞体的公用计算（局部坐标）
    /// </summary>
    internal static class TubeMesh
    {
        /// <summary>垂直于 tangent 的两个单位方向：side 水平，up 尽量朝上</summary>
        public static void Frame(Vector3 tangent, out Vector3 side, out Vector3 up)
        {
            Vector3 t = tangent.normalized;
            // A nearly vertical tangent uses right instead of up, since crossing two nearly
            // parallel vectors collapses. Example: tangent forward gives side right and up up.
            side = Vector3.Cross(Mathf.Abs(t.y) > 0.99f ? Vector3.right : Vector3.up, t).normalized;
            up = Vector3.Cross(t, side);
        }

        /// <summary>折线第 i 点处的切线</summary>
        public static Vector3 Tangent(IList<Vector3> points, int i)
        {
            // Uses a central difference inside the list and a one-sided difference at the ends.
            // The result is not normalised.
            return points[Mathf.Min(i + 1, points.Count - 1)] - points[Mathf.Max(i - 1, 0)];
        }

        /// <summary>以 center 为圆心、垂直于 tangent 的一圈 sides 个顶点</summary>
        public static void AddRing(List<Vector3> verts, Vector3 center, Vector3 tangent, float radius, int sides)
        {
            Frame(tangent, out Vector3 side, out Vector3 up);
            for (int i = 0; i < sides; i++)
            {
                float a = 2 * Mathf.PI * i / sides;
                verts.Add(center + (side * Mathf.Cos(a) + up * Mathf.Sin(a)) * radius);
            }
        }

        /// <summary>相邻两圈（每圈 sides 个顶点）之间的三角形</summary>
        public static int[] Triangles(int rings, int sides)
        {
            var tris = new List<int>();
            for (int r = 0; r + 1 < rings; r++)
            {
                for (int i = 0; i < sides; i++)
                {
                    // b wraps to 0 after the last vertex so the ring closes. With sides 4, i = 3
                    // gives triangles (3,7,0) and (0,7,4). Fewer than two rings give no triangles.
                    int a = r * sides + i, b = r * sides + (i + 1) % sides;
                    tris.AddRange(new[] { a, a + sides, b, b, a + sides, b + sides });
                }
            }
            return tris.ToArray();
        }

        /// <summary>线段 a→b 上的盒碰撞体：parent 下的子物体，截面 width×height</summary>
        public static BoxCollider SegmentCollider(Transform parent, Vector3 a, Vector3 b, float width, float height)
        {
            Transform t = new GameObject("SegmentCollider").transform;
            t.SetParent(parent, false);
            t.localPosition = (a + b) / 2;
            t.localRotation = Quaternion.FromToRotation(Vector3.forward, b - a);
            BoxCollider col = t.gameObject.AddComponent<BoxCollider>();
            // FromToRotation points the child's z along a→b, so the box's z size is the segment
            // length.
            col.size = new Vector3(width, height, Vector3.Distance(a, b));
            return col;
        }
    }
}
