/*
 * Builds a slightly enlarged, trigger-only copy of a target object next to it and drives a
 * FrictionTouch component on that copy. The constructor picks the target: the given object when
 * path is empty, otherwise its child at path. It rejects a target that is missing or already
 * carries a FrictionTouch, and only then calls Create. Create fills the touch field, and every
 * public method forwards to that component. If construction failed, touch stays null, so each call
 * only logs an error and GetID returns int.MinValue. InitFriction and the SetOn callback setters
 * take effect only after construction succeeded.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using VLabGeneralAbility;

namespace IxroTix
{
    public class CFrictionTouch
    {

        /// <summary>
        /// Null until Create runs; every public method checks it before forwarding.
        /// </summary>
        private FrictionTouch touch;

        public CFrictionTouch(GameObject obj, string path)
        {
            // Transform.Find is only attempted for a non-empty path; an unknown path yields null,
            // which CheckPath then reports.
            Transform objTran = string.IsNullOrEmpty(path) ? null : obj.transform.Find(path);
            if (string.IsNullOrEmpty(path))
            {
                if (!CheckPath(obj.transform))
                {
                    return;
                }
                Create(obj.transform);
            }
            else
            {
                if (!CheckPath(objTran))
                {
                    return;
                }
                Create(objTran);
            }
        }

        /// <summary>
        /// Instantiate copies the whole object, children included. The copy is parented next to the
        /// original with the same local position and rotation and is scaled by 1.01. A localScale
        /// of (2, 1, 1) becomes (2.02, 1.01, 1.01), so the copy's colliders sit just outside the
        /// original's.
        /// </summary>
        private void Create(Transform tran)
        {
            GameObject gotouch = GameObject.Instantiate(tran.gameObject);
            gotouch.name = "FrictionTouch";
            gotouch.layer = LayerMask.NameToLayer("LabObject");
            gotouch.transform.parent = tran.parent;
            gotouch.transform.localPosition = tran.localPosition;
            gotouch.transform.localRotation = tran.localRotation;
            gotouch.transform.localScale = tran.localScale * 1.01f;
            // Every component on the copy's root other than colliders and its Transform is
            // collected. They are not destroyed here; they are handed to the FrictionTouch's
            // removeCom list after that component is added.
            Component[] comps = gotouch.GetComponents<Component>();
            List<Component> removeComps = new List<Component>();
            for (int i = 0; i < comps.Length; i++)
            {
                if (!(comps[i] is Collider) && !(comps[i] is Transform)) removeComps.Add(comps[i]);
            }
            touch = gotouch.gameObject.AddComponent<FrictionTouch>();
            touch.removeCom.AddRange(removeComps);
            MeshCollider[] meshs = gotouch.gameObject.GetComponents<MeshCollider>();
            // A mesh collider is made a convex trigger only when its mesh has at most 255
            // vertices; a 300-vertex mesh has its collider destroyed instead. Destroy takes effect
            // at the end of the frame, so that component still exists until then.
            for (int i = meshs.Length - 1; i >= 0; i--)
            {
                if (meshs[i].sharedMesh.vertexCount <= 255)
                {
                    meshs[i].convex = true;
                    meshs[i].isTrigger = true;
                }
                else
                {
                    Debug.Log("ColTouch  MeshCollider : change failed");
                    GameObject.Destroy(meshs[i]);
                }
            }
            // Box, capsule and sphere colliders need no convex step and are all turned into
            // triggers, so the copy reports overlaps rather than pushing other bodies.
            BoxCollider[] BoxColliders = gotouch.gameObject.GetComponents<BoxCollider>();
            for (int i = 0; i < BoxColliders.Length; i++)
            {
                BoxColliders[i].isTrigger = true;
            }
            CapsuleCollider[] CapsuleColliders = gotouch.gameObject.GetComponents<CapsuleCollider>();
            for (int i = 0; i < CapsuleColliders.Length; i++)
            {
                CapsuleColliders[i].isTrigger = true;
            }
            SphereCollider[] SphereColliders = gotouch.gameObject.GetComponents<SphereCollider>();
            for (int i = 0; i < SphereColliders.Length; i++)
            {
                SphereColliders[i].isTrigger = true;
            }
        }

        /// <summary>
        /// Turns off physical contact between col and each collider in cols; an empty array does
        /// nothing.
        /// </summary>
        private void IgnornCollider(Collider col, Collider[] cols)
        {
            for (int i = 0; i < cols.Length; i++)
            {
                Physics.IgnoreCollision(col, cols[i], true);
            }
        }

        /// <summary>
        /// Returns false, after logging, when the target is missing or already has a FrictionTouch.
        /// Only the target itself is checked, not the sibling copy named FrictionTouch that an
        /// earlier call created.
        /// </summary>
        private bool CheckPath(Transform tran)
        {
            if (tran == null)
            {
                Debug.LogError("CFrictionTouch error : path is error  and  GameObject is null");
                return false;
            }
            if (tran.GetComponent<FrictionTouch>() != null)
            {
                Debug.LogError("CFrictionTouch error : FrictionTouch is Already One");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the FrictionTouch component's instance ID, or int.MinValue as a failure value
        /// when construction did not succeed.
        /// </summary>
        public int GetID()
        {
            if (touch == null)
            {
                Debug.LogError("CFrictionTouch  error :  touch is null ");
                return int.MinValue;
            }
            return touch.GetInstanceID();
        }

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="entityID">所属实体ID</param>
        /// <param name="path">需要绑定路径</param>
        /// <param name="time">间隔时间</param>
        /// <param name="Count">摩擦阈值</param>
        public void InitFriction(ulong entityID, string path, float time, int Count)
        {
            if (touch == null)
            {
                Debug.LogError("CFrictionTouch  error :  touch is null ");
                return;
            }
            touch.InitFriction(entityID, path, time, Count);
        }

        /// <summary>
        /// 设置摩擦事件
        /// </summary>
        /// <param name="firction"></param>
        public void SetOnFriction(Action<ulong, string, string> firction)
        {
            if (touch == null)
            {
                Debug.LogError("CFrictionTouch  error :  touch is null ");
                return;
            }
            touch.SetOnFriction(firction);
        }

        /// <summary>
        /// 设置摩擦开始事件
        /// </summary>
        /// <param name="firction"></param>
        public void SetOnBenginFriction(Action<ulong, string, string> firction)
        {
            if (touch == null)
            {
                Debug.LogError("CFrictionTouch  error :  touch is null ");
                return;
            }
            touch.SetOnBenginFriction(firction);
        }

        /// <summary>
        /// 设置摩擦结束事件
        /// </summary>
        /// <param name="firction"></param>
        public void SetOnEndFriction(Action<ulong, string, string> firction)
        {
            if (touch == null)
            {
                Debug.LogError("CFrictionTouch  error :  touch is null ");
                return;
            }
            touch.SetOnEndFriction(firction);
        }

        /// <summary>
        /// 设置摩擦模式
        /// </summary>
        /// <param name="mode"></param>
        public void SetFrictionMode(int mode)
        {
            if (touch == null)
            {
                Debug.LogError("CFrictionTouch  error :  touch is null ");
                return;
            }
            touch.SetFrictionMode(mode);
        }

    }
}
