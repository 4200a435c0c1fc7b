/*
 * Keeps mesh vertex controllers built on GO from a path, stores them under the ID each reports,
 * and passes vertex reads and writes on to them by that ID. For an unknown ID the read returns
 * null and the write does nothing.
 */
using System.Collections.Generic;

using Autofac;
using UnityEngine;
using ASETool;
namespace IxroTix
{
    /// <summary>
    /// -- 存储该能力操作的map  key(meshID int) : value 该能力执行体 CMeshVertsCtrl类型
    /// </summary>
    [RegisterAttribute(Singleton = false)]
    class CMeshVertsCtrlAction : CommonAbilityBase, IMeshVertsCtrlAction, ISRBindEntity
    {
        /// <summary>
        /// Keyed by the ID each controller reports; nothing here ever removes an entry.
        /// </summary>
        private Dictionary<int, CMeshVertsCtrl> _cache = new Dictionary<int, CMeshVertsCtrl>();


        public int Init(string path)
        {
            CMeshVertsCtrl mesh = new CMeshVertsCtrl(GO, path);
            if (mesh != null)
            {
                // Dictionary.Add throws if another controller already reported the same ID.
                _cache.Add(mesh.GetID(), mesh);
                return mesh.GetID();
            }
            return 0;
        }

        /// <summary>
        /// Returns null for an unknown meshID, so callers must check before using the array.
        /// </summary>
        public Vector3[] GetMeshVertices(int meshID)
        {
            CMeshVertsCtrl mesh = GetItem(meshID);
            if (mesh != null)
            {
                return mesh.GetMeshVertices();
            }
            return null;
        }

        public void SetMeshVertices(int meshID, Vector3[] verts)
        {
            CMeshVertsCtrl mesh = GetItem(meshID);
            if (mesh != null)
            {
                mesh.SetMeshVertices(verts);
            }

        }

        protected CMeshVertsCtrl GetItem(int meshID)
        {
            CMeshVertsCtrl item;
            // TryGetValue leaves item null when meshID is absent, so no separate ContainsKey check
            // is needed.
            _cache.TryGetValue(meshID, out item);
            return item;
        }
    }
}
