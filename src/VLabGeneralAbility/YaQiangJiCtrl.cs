/*
 * Deforms the mesh on this object's MeshFilter to show a level difference between two arms.
 * InitYaQiangJi copies the starting vertices and tags the top vertices of each arm with −1 or +1;
 * all others get 0. SetPress rebuilds every vertex from that copy, so calls don't add up, and
 * InitYaQiangJi must run first.
 */
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 压强计（U 形管）液柱：网格按顶点 x 的中点分左右两臂，各臂 y 最高的顶点为液面；
    /// SetPress(p) 使左臂液面下降 p·H/2、右臂液面上升 p·H/2（相对 InitYaQiangJi 时的网格）
    /// </summary>
    public class YaQiangJiCtrl : MonoBehaviour
    {
        /// <summary>满量程时两液面的高度差（网格本地单位）</summary>
        public float H = 0.1f;

        private Mesh _mesh;
        private Vector3[] _startVertices;
        private float[] _side;

        public void InitYaQiangJi()
        {
            // MeshFilter.mesh gives this filter its own mesh instance, so other objects that share
            // the asset are not bent.
            _mesh = GetComponent<MeshFilter>().mesh;
            _startVertices = (Vector3[])_mesh.vertices.Clone();
            float minX = float.MaxValue, maxX = float.MinValue;
            foreach (Vector3 v in _startVertices)
            {
                minX = Mathf.Min(minX, v.x);
                maxX = Mathf.Max(maxX, v.x);
            }
            // The split is the midpoint of the x range. Vertices exactly on it belong to neither
            // arm and never move.
            float centreX = (minX + maxX) / 2;
            float leftTop = float.MinValue, rightTop = float.MinValue;
            foreach (Vector3 v in _startVertices)
            {
                if (v.x < centreX)
                    leftTop = Mathf.Max(leftTop, v.y);
                else if (v.x > centreX)
                    rightTop = Mathf.Max(rightTop, v.y);
            }
            _side = new float[_startVertices.Length];
            for (int i = 0; i < _startVertices.Length; i++)
            {
                Vector3 v = _startVertices[i];
                // The test is exact equality with the arm's highest y, so only vertices at exactly
                // that height are moved.
                if (v.x < centreX && v.y == leftTop)
                    _side[i] = -1;
                else if (v.x > centreX && v.y == rightTop)
                    _side[i] = 1;
            }
        }

        public void SetPress(float press01)
        {
            Vector3[] vertices = new Vector3[_startVertices.Length];
            for (int i = 0; i < vertices.Length; i++)
                vertices[i] = _startVertices[i] + Vector3.up * (_side[i] * press01 * H / 2);
            _mesh.vertices = vertices;
            // Bounds are recalculated so that culling uses the moved vertices.
            _mesh.RecalculateBounds();
        }
    }
}
