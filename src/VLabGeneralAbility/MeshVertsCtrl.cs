/*
 * Reads and replaces the vertices of the MeshFilter mesh on the object passed to Init. Init fixes
 * which mesh is used, and both accessors do nothing useful until it succeeds.
 */
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 网格顶点读写：读取/改写物体 MeshFilter 网格（自身实例）的顶点（网格本地坐标）
    /// </summary>
    public class MeshVertsCtrl : MonoBehaviour
    {
        private Mesh _mesh;

        public void Init(GameObject meshObj)
        {
            MeshFilter filter = meshObj == null ? null : meshObj.GetComponent<MeshFilter>();
            // A null object, or one without a MeshFilter, logs an error and leaves _mesh null, so
            // Get returns null and Set is ignored.
            if (filter == null)
            {
                Debug.LogError("MeshVertsCtrl : MeshFilter is null");
                return;
            }
            _mesh = filter.mesh;
        }

        public Vector3[] GetMeshVertices()
        {
            return _mesh == null ? null : _mesh.vertices;
        }

        public void SetMeshVertices(Vector3[] verts)
        {
            if (_mesh == null)
                return;
            _mesh.vertices = verts;
            // Bounds and normals are rebuilt after each write so that culling and lighting follow
            // the new shape.
            _mesh.RecalculateBounds();
            _mesh.RecalculateNormals();
        }
    }
}
