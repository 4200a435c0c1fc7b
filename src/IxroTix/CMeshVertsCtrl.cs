/*
 * Adds a MeshVertsCtrl component either to a named child or to the given object, and lets callers
 * read and replace that mesh's vertex array through it.
 */
using UnityEngine;
using VLabGeneralAbility;

namespace IxroTix
{
    /// <summary>
    /// 兼容处理
    /// </summary>
    public class CMeshVertsCtrl
    {
        private MeshVertsCtrl _obj;
        private GameObject meshobj;

        public CMeshVertsCtrl(GameObject go, string node)
        {
            // With a node name, the component goes on the child that FindChildGameObject finds. If
            // no child is found it falls back to go itself, while meshobj stays null, and Init
            // then receives that null.
            if (!string.IsNullOrEmpty(node))
            {
                meshobj = VLabGeneralAbility.FindUtility.FindChildGameObject(go.transform, node);
                if (meshobj != null)
                {
                    _obj = meshobj.AddComponent<MeshVertsCtrl>();
                }
                else
                {
                    _obj = go.AddComponent<MeshVertsCtrl>();
                }
            }
            else
            {
                // A null or empty node makes go both the host of the component and the mesh
                // object.
                _obj = go.AddComponent<MeshVertsCtrl>();
                meshobj = go;
            }

            _obj.Init(meshobj);
        }

        public int GetID()
        {
            return _obj.GetInstanceID();
        }

        /// <summary>
        /// 获取顶点数组
        /// </summary>
        public Vector3[] GetMeshVertices()
        {
            return _obj.GetMeshVertices();
        }

        /// <summary>
        /// 设置顶点数组
        /// </summary>
        /// <param name="verts"></param>
        public void SetMeshVertices(Vector3[] verts)
        {
            _obj.SetMeshVertices(verts);
        }
    }
}
