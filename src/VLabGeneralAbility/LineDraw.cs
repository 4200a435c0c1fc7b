/*
 * Builds a tube-shaped mesh through a list of joint points in the object's local space, with one
 * ring of vertices per joint, and optionally one box collider per segment. DeafaultSettings has to
 * run first because it creates the mesh that every later call writes into. The joints list drives
 * the mesh, the colliders, the node rotation, the insertion index and the length. ReCaculatePoint
 * always rebuilds everything from scratch through CleanLine, and CutDownLineWhenBreakAdsorbent
 * shortens the line by rebuilding it from a prefix of its joints.
 */
using System.Collections.Generic;
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 3D 导线：穿过各节点（挂载物体的局部坐标）的管状网格，每圈 edge 个顶点、半径 radius；
    /// isCollider 时每段一个盒碰撞体。mode、type、isEleLine 只记录。
    /// </summary>
    public class LineDraw : MonoBehaviour
    {
        private float radius;
        private bool isCollider;
        private int mode;
        private int edge;
        private bool isEleLine;
        private bool isTrigger;
        private int materialIndex;
        private int nodeRotationType;
        private Mesh mesh;
        private readonly List<Vector3> joints = new List<Vector3>();
        private readonly List<BoxCollider> colliders = new List<BoxCollider>();

        public void DeafaultSettings(float radius, string matPath, bool isCollider, int mode, int edge, bool isEleLine)
        {
            this.radius = radius;
            this.isCollider = isCollider;
            this.mode = mode;
            this.edge = edge;
            this.isEleLine = isEleLine;
            mesh = new Mesh();
            // The mesh is assigned as the shared mesh, so later vertex and triangle updates show
            // up without assigning it again.
            gameObject.AddComponent<MeshFilter>().sharedMesh = mesh;
            gameObject.AddComponent<MeshRenderer>().sharedMaterial = Resources.Load(matPath) as Material;
        }

        public void ReCaculatePoint(Vector3[] jointPositions)
        {
            // Clearing first means the new points replace the old ones rather than being appended,
            // and the old segment colliders are destroyed.
            CleanLine();
            joints.AddRange(jointPositions);
            var verts = new List<Vector3>();
            for (int i = 0; i < joints.Count; i++)
                TubeMesh.AddRing(verts, joints[i], TubeMesh.Tangent(joints, i), radius, edge);
            // Vertices are set before triangles because the mesh checks triangle indices against
            // the current vertex count.
            mesh.vertices = verts.ToArray();
            mesh.triangles = TubeMesh.Triangles(joints.Count, edge);
            if (!isCollider)
                return;
            // A line with n joints gets n−1 colliders, each with a square cross-section 2·radius
            // wide. With fewer than two joints it gets none.
            for (int i = 0; i + 1 < joints.Count; i++)
            {
                BoxCollider col = TubeMesh.SegmentCollider(transform, joints[i], joints[i + 1], 2 * radius, 2 * radius);
                // New colliders take the stored trigger flag, so a SetColliderTrigger call still
                // applies after a rebuild.
                col.isTrigger = isTrigger;
                colliders.Add(col);
            }
        }

        public void CleanLine()
        {
            joints.Clear();
            mesh.Clear();
            mesh.vertices = new Vector3[0];
            mesh.triangles = new int[0];
            foreach (BoxCollider col in colliders)
                Destroy(col.gameObject);
            colliders.Clear();
        }

        public void SetMaterial(int index)
        {
            materialIndex = index;
        }

        /// <summary>子物体 node 转向最后一段的方向</summary>
        public void SetNodeRotation(string node, int type)
        {
            nodeRotationType = type;
            Transform t = FindUtility.FindChild(transform, node);
            // This needs at least two joints. The node's forward axis is turned along the last
            // segment, which is measured in this object's local space.
            if (t != null && joints.Count > 1)
                t.localRotation = Quaternion.FromToRotation(Vector3.forward, joints[joints.Count - 1] - joints[joints.Count - 2]);
        }

        /// <summary>在 pos 处插入节点时的下标：最近一段 i 之后（i+1）</summary>
        public int GetCurrentNodeInsertIndex(Vector3 pos)
        {
            // With fewer than two joints there is no segment, so the index is the end of the list:
            // 0 when empty, 1 with one joint.
            int best = joints.Count;
            float bestDistance = float.MaxValue;
            for (int i = 0; i + 1 < joints.Count; i++)
            {
                Vector3 a = joints[i], ab = joints[i + 1] - a;
                // The point is projected onto the segment and clamped to its ends, and a
                // zero-length segment uses its start. For example, a=(0,0,0), b=(2,0,0) and
                // pos=(1,1,0) give t=0.5, a closest point of (1,0,0) and d=1.
                float t = ab.sqrMagnitude > 0 ? Mathf.Clamp01(Vector3.Dot(pos - a, ab) / ab.sqrMagnitude) : 0;
                float d = Vector3.Distance(pos, a + ab * t);
                // The strict comparison keeps the earlier segment on a tie.
                if (d < bestDistance)
                {
                    bestDistance = d;
                    best = i + 1;
                }
            }
            return best;
        }

        /// <summary>导线端头被拔下：去掉离 pos 最近节点之后的节点，返回新的端点</summary>
        public Vector3 CutDownLineWhenBreakAdsorbent(Vector3 pos, int type)
        {
            // An empty line is left untouched.
            if (joints.Count == 0)
                return Vector3.zero;
            int nearest = 0;
            for (int i = 1; i < joints.Count; i++)
            {
                // On a tie the lower index wins. With joints at x=0,1,2,3 and pos at x=1.2,
                // nearest is 1, so joints 0 and 1 are kept.
                if (Vector3.Distance(pos, joints[i]) < Vector3.Distance(pos, joints[nearest]))
                    nearest = i;
            }
            // ToArray copies the prefix before ReCaculatePoint clears joints.
            ReCaculatePoint(joints.GetRange(0, nearest + 1).ToArray());
            // After the rebuild joints holds nearest+1 points, so this is the new last point.
            return joints[nearest];
        }

        public void SetColliderTrigger(bool value)
        {
            isTrigger = value;
            foreach (BoxCollider col in colliders)
                col.isTrigger = value;
        }

        /// <summary>导线总长</summary>
        public float GetEleLineScale()
        {
            // This is 0 for zero or one joint. The sum is in local units and ignores the
            // transform's scale.
            float length = 0;
            for (int i = 0; i + 1 < joints.Count; i++)
                length += Vector3.Distance(joints[i], joints[i + 1]);
            return length;
        }
    }
}
