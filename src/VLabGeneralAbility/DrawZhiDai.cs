/*
 * Builds a flat ribbon mesh through a list of points in local space and keeps one box collider per
 * segment between neighbouring points. Init must run first, because it creates the mesh and
 * renderer that Rebuild and SetMaterial use. Any change to the points or the size rebuilds both
 * the mesh and the colliders from scratch. The enabled flag for colliders is remembered, so
 * colliders created by a rebuild follow the last SetColliderState call.
 */
using System.Collections.Generic;
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 纸带：沿各点（挂载物体的局部坐标）铺一条宽 wide、厚 high 的带子，每段一个盒碰撞体（打点计时器的射线打在上面）。
    /// length 只记录。
    /// </summary>
    public class DrawZhiDai : MonoBehaviour
    {
        /// <summary>
        /// Stored only; the mesh and colliders never read it.
        /// </summary>
        private float length;
        private float wide;
        private float high;
        private bool colliderEnabled = true;
        private Mesh mesh;
        private MeshRenderer meshRenderer;
        private readonly List<Vector3> points = new List<Vector3>();
        private readonly List<BoxCollider> colliders = new List<BoxCollider>();

        public void Init(float length, float wide, float high)
        {
            mesh = new Mesh();
            gameObject.AddComponent<MeshFilter>().sharedMesh = mesh;
            meshRenderer = gameObject.AddComponent<MeshRenderer>();
            // Stores the sizes and performs the first Rebuild, which needs the mesh created just
            // above.
            SetChangeSize(length, wide, high);
        }

        public void SetAllPosition(Vector3[] list)
        {
            points.Clear();
            points.AddRange(list);
            Rebuild();
        }

        public Vector3[] GetAllPointPosition()
        {
            return points.ToArray();
        }

        public void ClearPosition()
        {
            points.Clear();
            Rebuild();
        }

        public void SetColliderState(bool enabled)
        {
            colliderEnabled = enabled;
            // Also stored in colliderEnabled, because Rebuild replaces these colliders and the new
            // ones must match.
            foreach (BoxCollider col in colliders)
                col.enabled = enabled;
        }

        public void SetChangeSize(float length, float wide, float high)
        {
            this.length = length;
            this.wide = wide;
            this.high = high;
            Rebuild();
        }

        public void SetMaterial(Material mat)
        {
            meshRenderer.sharedMaterial = mat;
        }

        /// <summary>每点一个矩形截面（4 个顶点），相邻截面连成带子；少于两点时为空</summary>
        private void Rebuild()
        {
            // Each old collider's GameObject is destroyed, so segment objects do not pile up over
            // repeated rebuilds.
            foreach (BoxCollider col in colliders)
                Destroy(col.gameObject);
            colliders.Clear();
            var verts = new List<Vector3>();
            // A single point gives zero rings and an empty mesh. Example: 3 points give 3 rings,
            // 12 vertices, and 2 segment colliders.
            int rings = points.Count > 1 ? points.Count : 0;
            for (int i = 0; i < rings; i++)
            {
                TubeMesh.Frame(TubeMesh.Tangent(points, i), out Vector3 side, out Vector3 up);
                // Scaled to half the width and height, so the four corners form the cross-section
                // around each point.
                side *= wide / 2;
                up *= high / 2;
                verts.AddRange(new[] { points[i] + side + up, points[i] - side + up, points[i] - side - up, points[i] + side - up });
            }
            // Clears first so the old triangle list cannot index past the new, possibly shorter,
            // vertex array.
            mesh.Clear();
            mesh.vertices = verts.ToArray();
            mesh.triangles = TubeMesh.Triangles(rings, 4);
            // One collider per pair of neighbouring points, so n points give n − 1 colliders.
            for (int i = 0; i + 1 < rings; i++)
            {
                BoxCollider col = TubeMesh.SegmentCollider(transform, points[i], points[i + 1], wide, high);
                col.enabled = colliderEnabled;
                colliders.Add(col);
            }
        }
    }
}
