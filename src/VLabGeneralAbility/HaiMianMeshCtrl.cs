/*
 * After InitMeshPath binds the mesh once, each deform call rebuilds the vertices from the saved
 * originals, so a new press replaces the previous dent instead of adding to it.
 */
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 海绵网格形变：在受力点（网格本地坐标）把附近顶点沿本地向下压，形变总是相对原始网格计算（海绵有弹性）；可还原
    /// </summary>
    public class HaiMianMeshCtrl : MonoBehaviour
    {
        private Mesh _mesh;
        private Vector3[] _original;

        /// <summary>
        /// 绑定网格：根节点下 path 处的 MeshFilter，保存原始顶点
        /// </summary>
        public void InitMeshPath(string path)
        {
            Transform t = FindUtility.FindChild(transform, path);
            MeshFilter filter = t == null ? null : t.GetComponent<MeshFilter>();
            if (filter == null)
            {
                Debug.LogError("HaiMianMeshCtrl ERROR : 找不到网格 " + path);
                return;
            }
            // MeshFilter.mesh gives this filter its own mesh instance, so deforming leaves the
            // shared asset unchanged.
            _mesh = filter.mesh;
            // The vertices getter returns a copy, so this snapshot stays fixed while the mesh is
            // edited.
            _original = _mesh.vertices;
        }

        /// <summary>
        /// 圆形受力：inRadius 内的顶点下压 power × (1 - 距离/inRadius)
        /// </summary>
        public void DeformMesh(Vector3 position, float power, float inRadius)
        {
            if (_mesh == null)
                return;
            Vector3[] verts = (Vector3[])_original.Clone();
            for (int i = 0; i < verts.Length; i++)
            {
                // Distance is measured in 3D mesh space, so vertices well above or below the press
                // point also fall outside the radius.
                float d = Vector3.Distance(verts[i], position);
                if (d < inRadius)
                    verts[i] -= Vector3.up * (power * (1 - d / inRadius));
            }
            Apply(verts);
        }

        /// <summary>
        /// 矩形受力：以受力点为中心 length(x) × width(z) 内的顶点整体下压 power
        /// </summary>
        public void DeformSquareMesh(Vector3 position, float power, float length, float width)
        {
            if (_mesh == null)
                return;
            Vector3[] verts = (Vector3[])_original.Clone();
            for (int i = 0; i < verts.Length; i++)
            {
                // Only x and z are compared, so every vertex in the column is pressed whatever its
                // height; edges are inclusive, so length 2 covers |dx| up to 1.
                if (Mathf.Abs(verts[i].x - position.x) <= length / 2 && Mathf.Abs(verts[i].z - position.z) <= width / 2)
                    verts[i] -= Vector3.up * power;
            }
            Apply(verts);
        }

        /// <summary>
        /// 还原海绵形变
        /// </summary>
        public void ResetMesh()
        {
            if (_mesh != null)
                Apply(_original);
        }

        private void Apply(Vector3[] verts)
        {
            _mesh.vertices = verts;
            // Normals and bounds are recomputed so that lighting and culling follow the new shape.
            _mesh.RecalculateNormals();
            _mesh.RecalculateBounds();
        }
    }
}
