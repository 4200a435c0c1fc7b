/*
 * Adds a DrawZhiDai component to a GameObject or to a descendant at a relative path. Size,
 * point-position, collider and material calls are forwarded to it.
 */
using UnityEngine;
using VLabGeneralAbility;

namespace IxroTix
{
    class CDrawZhiDai
    {
        /// <summary>
        /// Null if the path lookup failed. Init returns silently then, while the other methods call
        /// through it directly.
        /// </summary>
        DrawZhiDai _obj;

        /// <summary>
        /// An empty path targets obj. A non-empty path is resolved with Transform.Find, and a miss
        /// logs an error and returns without adding anything.
        /// </summary>
        public CDrawZhiDai(GameObject obj, string path)
        {
            if (string.IsNullOrEmpty(path))
            {

                _obj = obj.AddComponent<DrawZhiDai>();
            }
            else
            {
                var tran = obj.transform.Find(path);
                if (tran == null)
                {
                    Debug.LogError("子物体不存在");
                    return;
                }
                _obj = tran.gameObject.AddComponent<DrawZhiDai>();
            }


        }

        /// <summary>
        /// This is the component's instance ID, not the GameObject's.
        /// </summary>
        public int GetID()
        {
            return _obj.GetInstanceID();
        }

        public void Init(float lenght, float wide, float high)
        {
            if (_obj == null)
                return;
            _obj.Init(lenght, wide, high);
        }

        public void SetAllPosition(Vector3[] list)
        {
            _obj.SetAllPosition(list);
        }

        public void ClearPosition()
        {
            _obj.ClearPosition();
        }

        public void SetColliderState(bool enabled)
        {
            _obj.SetColliderState(enabled);
        }
        public Vector3[] GetAllPointPosition()
        {
            return _obj.GetAllPointPosition();
        }

        public void SetChangeSize(float lenght,float wide, float high)
        {
            _obj.SetChangeSize(lenght, wide, high);
        }

        public void SetMaterial(Material mat)
        {
            _obj.SetMaterial(mat);
        }
    }
}
