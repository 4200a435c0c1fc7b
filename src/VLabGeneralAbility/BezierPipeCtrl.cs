/*
 * Builds a tube mesh along a cubic Bezier curve between two marker transforms and writes it to
 * body's MeshFilter. Init stores the settings, gives body a new shared Mesh and builds once.
 * UpdateMesh rebuilds from the markers' current world positions only when isUpdate was set. Each
 * build samples cornerStep + 1 curve points, asks TubeMesh for a ring at each, converts the ring
 * into body space, and lets TubeMesh make the triangles.
 */
using System.Collections.Generic;
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 贝塞尔管：两标记点 start、end 之间的三次贝塞尔曲线上的管状网格，写入 body 的 MeshFilter（body 的局部坐标）。
    /// P0 = start，P1 = P0 + point1Dir·cornerScale，P2 = P3 + point2Dir·cornerScale，P3 = end；方向在 parent 的坐标系里。
    /// cornerStep+1 圈，每圈 circleStep 个顶点，半径 radius。
    /// </summary>
    public class BezierPipeCtrl : MonoBehaviour
    {
        private Transform parent;
        private Transform body;
        private Transform start;
        private Transform end;
        private Vector3 point1Dir;
        private Vector3 point2Dir;
        private float cornerScale;
        private int cornerStep;
        private int circleStep;
        private float radius;
        private bool isUpdate;
        private Mesh mesh;

        public void Init(Transform parent, Transform body, Transform start, Transform end, Vector3 point1Dir, Vector3 point2Dir, float cornerScale, int cornerStep, int circleStep, float radius, bool isUpdate)
        {
            this.parent = parent;
            this.body = body;
            this.start = start;
            this.end = end;
            this.point1Dir = point1Dir;
            this.point2Dir = point2Dir;
            this.cornerScale = cornerScale;
            this.cornerStep = cornerStep;
            this.circleStep = circleStep;
            this.radius = radius;
            this.isUpdate = isUpdate;
            mesh = new Mesh();
            // Every rebuild reuses this same Mesh object, so body shows the latest shape.
            body.GetComponent<MeshFilter>().sharedMesh = mesh;
            Build();
        }

        /// <summary>isUpdate 时按两端当前位置重建，否则无效</summary>
        public void UpdateMesh()
        {
            if (isUpdate)
                Build();
        }

        private void Build()
        {
            Vector3 p0 = start.position, p3 = end.position;
            // The handle directions are turned by parent's rotation only, so parent scale does not
            // stretch them; cornerScale sets the handle length.
            Vector3 p1 = p0 + parent.rotation * point1Dir * cornerScale;
            Vector3 p2 = p3 + parent.rotation * point2Dir * cornerScale;
            var verts = new List<Vector3>();
            for (int i = 0; i <= cornerStep; i++)
            {
                // With cornerStep 10, t runs 0, 0.1, ..., 1, so the first ring sits at start and
                // the last at end.
                float t = (float)i / cornerStep, u = 1 - t;
                Vector3 c = u * u * u * p0 + 3 * u * u * t * p1 + 3 * u * t * t * p2 + t * t * t * p3;
                // The curve's derivative gives the ring's facing: at t = 0 it is 3(p1 - p0), along
                // the start handle.
                Vector3 tangent = 3 * u * u * (p1 - p0) + 6 * u * t * (p2 - p1) + 3 * t * t * (p3 - p2);
                int first = verts.Count;
                TubeMesh.AddRing(verts, c, tangent, radius, circleStep);
                // Only the points just added are moved from world space into body space.
                for (int k = first; k < verts.Count; k++)
                    verts[k] = body.InverseTransformPoint(verts[k]);
            }
            mesh.vertices = verts.ToArray();
            // Vertices are set before triangles so that the indices refer to vertices that exist;
            // the ring count passed is cornerStep + 1.
            mesh.triangles = TubeMesh.Triangles(cornerStep + 1, circleStep);
        }
    }
}
