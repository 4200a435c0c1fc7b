/*
 * Attaches a LinkRelationParent to an object or to its child at path, and lets callers build or
 * break links using CLinkChild wrappers. The link methods unwrap each child through GetChild and
 * pass the raw component on.
 */
using UnityEngine;
using VLabGeneralAbility;
namespace IxroTix
{
    class CLinkParent
    {
        LinkRelationParent parent = null;
        public CLinkParent(GameObject obj,string path)
        {

            if (string.IsNullOrEmpty(path))
            {
                parent = obj.AddComponent<LinkRelationParent>();
            }
            else
            {
               
                 Transform t = obj.transform.Find(path);
               
                 if (t == null)
                 {
                    Debug.LogError("没有找到子物体");
                    // Leaves parent null, and the link, lock and refresh methods below dereference
                    // it without checking, so they need a successful construction.
                    return;
                 }
                parent = t.gameObject.AddComponent<LinkRelationParent>();
            }
               
        }

        public int GetID()
        {
            if (parent == null)
                return int.MinValue;
            return parent.GetInstanceID();
        }

        /// <summary>
        /// A null wrapper is ignored, but a wrapper whose own construction failed still passes a
        /// null component through.
        /// </summary>
        public void BuildLinkRelation(CLinkChild child)
        {
            if (child != null)
            {
                parent.BiuldLinkRelation(child.GetChild());
            }
        }
        public void BreakLinkRelation(CLinkChild child)
        {
            if (child != null)
            {
                parent.BreakLinkRekation(child.GetChild());
            }
        }


        public void SetLock(bool islock)
        {
            parent.SetLock(islock);
        }
        public void RefreshPosition()
        {
            parent.ForceUpdatePosittion();
        }
    }
}
