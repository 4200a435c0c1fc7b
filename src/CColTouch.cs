/*
 * Builds a trigger-only duplicate of a GameObject, or of a child found by path, and attaches a
 * VLabGeneralAbility.ColTouch component to that duplicate. Setup calls and the enter, exit and
 * stay callbacks are then forwarded to it. Create clones the target, places the clone at the same
 * local pose under the same parent and enlarges it by one percent. It also turns the clone's
 * colliders into triggers and hands its non-collider components to the ColTouch. The source object
 * is left unmodified. After construction, each public method checks touch and logs when creation
 * failed, except WillDestroy, which returns silently.
 */
using UnityEngine;
using System.Collections.Generic;
namespace IxroTix
{
    class CColTouch
    {
        private VLabGeneralAbility.ColTouch touch;

		public CColTouch(GameObject obj, string path)
        {
            // Null when path is empty; otherwise the result of Transform.Find, which CheckPath
            // rejects when nothing matched.
            Transform child = string.IsNullOrEmpty(path) ? null : obj.transform.Find(path);

            if (string.IsNullOrEmpty(path))
            {
                if(!CheckPath(obj.transform))
                {
                    return;
                }
                Create(obj.transform);
            }
            else
            {
                if (!CheckPath(child))
                {
                    return;
                }
                Create(child);
            }
        }
        void Create(Transform tran)
        {
            // Object.Instantiate clones the object with its components and children, so the copy
            // starts with the source's renderers, scripts and colliders.
            GameObject copyObj = Object.Instantiate(tran.gameObject);
            copyObj.name = "ColTouch";
            copyObj.layer = LayerMask.NameToLayer("LabObject");
            // Parenting first and then copying local position and rotation makes the copy coincide
            // with the source in its parent's space.
            copyObj.transform.parent = tran.parent;
            copyObj.transform.localPosition = tran.localPosition;
            copyObj.transform.localRotation = tran.localRotation;
            // Scales the copy slightly beyond the source, e.g. a local scale of 2 becomes 2.02.
            copyObj.transform.localScale = tran.localScale * 1.01f;

            var coms = copyObj.GetComponents<Component>();

            // Collects each component on the copy's root object that is neither a Collider nor the
            // Transform; components on children are not scanned. The scan runs before ColTouch is
            // added, so the new component is never in the list.
            List<Component> toRemove = new List<Component>();
            for (int i = 0; i < coms.Length; i++)
            {
                if (!(coms[i] is Collider) && !(coms[i] is Transform))
                {
                    toRemove.Add(coms[i]);
                }
            }
            touch = copyObj.gameObject.AddComponent<VLabGeneralAbility.ColTouch>();
            // The collected components are only stored in removeCom here; this method destroys
            // none of them.
            touch.removeCom.AddRange(toRemove);

            MeshCollider[] mc = copyObj.gameObject.GetComponents<MeshCollider>();
            // Mesh colliders whose shared mesh has at most 255 vertices become convex triggers.
            // Larger ones are destroyed instead of converted, so a 300-vertex mesh leaves the copy
            // without that collider. Object.Destroy takes effect at the end of the frame.
            for (int i = mc.Length - 1; i >= 0; i--)
            {
                if (mc[i].sharedMesh.vertexCount <= 255)
                {
                    mc[i].convex = true;
                    mc[i].isTrigger = true;
                }
                else
                {
                    Debug.Log("ColTouch  MeshCollider : change failed");
                    Object.Destroy(mc[i]);
                }
            }

            // Box, capsule and sphere colliders only need isTrigger set; meshes and these three
            // are the only collider kinds handled.
            BoxCollider[] boxCollider = copyObj.gameObject.GetComponents<BoxCollider>();
            for (int i = 0; i < boxCollider.Length; i++)
            {
                boxCollider[i].isTrigger = true;
            }

            CapsuleCollider[] capsuleCollider = copyObj.gameObject.GetComponents<CapsuleCollider>();
            for (int i = 0; i < capsuleCollider.Length; i++)
            {
                capsuleCollider[i].isTrigger = true;
            }

            SphereCollider[] sphereCollider = copyObj.gameObject.GetComponents<SphereCollider>();
            for (int i = 0; i < sphereCollider.Length; i++)
            {
                sphereCollider[i].isTrigger = true;
            }
        }
        /// <summary>
        /// 获得组件id值
        /// </summary>
        /// <returns></returns>
        public int GetID()
        {
            if (touch == null)
            {
                Debug.LogError("CColTouch  error :  touch is null ");
                // int.MinValue signals that no ColTouch was created.
                return int.MinValue;
            }
            return touch.GetInstanceID();
        }
        /// <summary>
        /// 初始化
        /// </summary>
        public void InitCollision()
        {
            if (touch == null)
            {
                Debug.LogError("CColTouch  error :  touch is null ");
            }
            else
            {
                touch.InitCollision();
            }

        }
        /// <summary>
        /// input entityid  path
        /// </summary>
        /// <param name="entityId"></param>
        /// <param name="path"></param>
        public void SetColInfo(ulong entityId, string path)
        {
            if (touch == null)
            {
                Debug.LogError("CColTouch  error :  touch is null ");
            }
            else
            {
                touch.SetColInfo(entityId, path);
            }
        }
        /// <summary>
        /// 添加点到手接触事件
        /// </summary>
        /// <param name="act"></param>
        public void SetEnterAction(System.Action<ulong, string, string> act)
        {
            if (touch == null)
            {
                Debug.LogError("CColTouch  error :  touch is null ");
            }
            else
            {
                touch.SetEnterAction(act);
            }

        }
        /// <summary>
        /// input 0 enter 1 exit entityid Path
        /// </summary>
        /// <param name="act"></param>
        public void SetExitAction(System.Action<ulong, string, string> act)
        {
            if (touch == null)
            {
                Debug.LogError("CColTouch  error :  touch is null ");
            }
            else
            {
                touch.SetExitAction(act);
            }
        }
        /// <summary>
        /// 清空碰撞列队。
        /// </summary>
        public void ClearAllData()
        {
            if (touch == null)
            {
                Debug.LogError("CColTouch  error :  touch is null ");
            }
            else
            {
                // Forwards the request to empty the component's collision queue; after a failed
                // construction this only logs.
                touch.ClearAllData();
            }
        }
        /// <summary>
        /// input enter stay exit entityid path
        /// </summary>
        /// <param name="act"></param>
        public void SetStayAction(System.Action<ulong, string, string> act)
        {
            if (touch == null)
            {
                Debug.LogError("CColTouch  error :  touch is null ");
            }
            else
            {
                touch.SetStayAction(act);
            }
        }
        public void WillDestroy()
        {
            if (touch == null)
            {
                // Silent return: a wrapper whose creation failed needs no teardown.
                return;
            }
            else
            {
                touch.WillDestroy();
            }
        }
        /// <summary>
        /// Accepts a transform only if it exists and carries no ColTouch yet, logging the reason
        /// otherwise.
        /// </summary>
        bool CheckPath(Transform tran)
        {
            if (tran == null)
            {
                Debug.LogError("CFrictionTouch error : path is error  and  GameObject is null");
                return false;
            }
            if (tran.GetComponent<VLabGeneralAbility.ColTouch>() != null)
            {
                Debug.LogError("CColTouch error : ColTouch is Already One");
                return false;
            }
            return true;
        }
    }
}
