/*
 * Tracks the world-space bounding box of all meshes under a target. Update recomputes it every
 * deltaTime seconds and fires the callback on the first computation and whenever the box differs
 * from the previous one. GetBottomY reads the cached box, or computes one on demand before the
 * first tick. Init must be called before the component updates, because Compute reads the target.
 */
using System;
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 网格包围盒：每隔 deltaTime 秒重算目标物体下所有网格顶点的世界坐标包围盒，变化时回调；返回底面y值
    /// </summary>
    public class MeshAABB : MonoBehaviour
    {
        private float _deltaTime;
        private GameObject _target;
        private Action _callback;
        private float _elapsed;
        private bool _ticked;
        private Bounds _box;

        public void Init(float deltaTime, GameObject target, Action callback)
        {
            _deltaTime = deltaTime;
            _target = target;
            _callback = callback;
        }

        /// <summary>
        /// 返回底面y值（包围盒最小 y）
        /// </summary>
        public float GetBottomY()
        {
            // Between ticks the cached box can be up to deltaTime seconds old.
            return (_ticked ? _box : Compute()).min.y;
        }

        void Update()
        {
            _elapsed += Time.deltaTime;
            if (_elapsed < _deltaTime)
                return;
            // Resetting to 0 instead of subtracting drops any overshoot, so intervals can run
            // slightly longer than deltaTime.
            _elapsed = 0;
            Bounds box = Compute();
            // Bounds equality compares centre and extents exactly, so any vertex movement, however
            // small, triggers the callback.
            if (_ticked && box == _box)
                return;
            _box = box;
            _ticked = true;
            _callback?.Invoke();
        }

        // 目标下 MeshFilter / SkinnedMeshRenderer 的顶点变换到世界坐标后的包围盒
        private Bounds Compute()
        {
            bool any = false;
            // The target's position with zero size is the result only when no mesh has vertices.
            // Otherwise the first vertex replaces it through the any flag.
            Bounds box = new Bounds(_target.transform.position, Vector3.zero);
            // Passing true includes inactive children.
            foreach (MeshFilter f in _target.GetComponentsInChildren<MeshFilter>(true))
                Add(f.sharedMesh, f.transform, ref box, ref any);
            foreach (SkinnedMeshRenderer s in _target.GetComponentsInChildren<SkinnedMeshRenderer>(true))
                Add(s.sharedMesh, s.transform, ref box, ref any);
            return box;
        }

        private static void Add(Mesh mesh, Transform t, ref Bounds box, ref bool any)
        {
            if (mesh == null)
                return;
            foreach (Vector3 v in mesh.vertices)
            {
                Vector3 p = t.TransformPoint(v);
                if (!any)
                    box = new Bounds(p, Vector3.zero);
                box.Encapsulate(p);
                any = true;
            }
        }
    }
}
