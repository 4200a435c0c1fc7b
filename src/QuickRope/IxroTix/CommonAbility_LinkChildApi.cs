/*
 * Attaches a LinkRelationChild to an object, or to the child found by Transform.Find when path is
 * non-empty. It exposes the component so a CLinkParent can link to it through GetChild. It makes
 * no check for an existing component first.
 */
using UnityEngine;
using VLabGeneralAbility;
namespace IxroTix
{
    class CLinkChild
    {
        LinkRelationChild child = null;
        public CLinkChild(GameObject  obj,string path)
        {
              
            if (string.IsNullOrEmpty(path))
            {
                child = obj.AddComponent<LinkRelationChild>();
            }
            else
            {
                 Transform t = obj.transform.Find(path);
                 if (t == null)
                 {
                     // With an unresolved path the constructor logs and returns, leaving child
                     // null.
                     Debug.LogError("没有找到子物体");
                     return;
                 }
                 child = t.gameObject.AddComponent<LinkRelationChild>();
            }
           
        }
        public int GetID()
        {
            if (child == null)
                return int.MinValue;
            return child.GetInstanceID();
        }


        /// <summary>
        /// This and the methods below need a successful construction, because child is dereferenced
        /// without a null check.
        /// </summary>
        public void SetLock(bool islock)
        {
            child.SetLock(islock);

        }
        public void BreakLinkRelation()
        {
            child.BreakLinkRekation();
        }

        public LinkRelationChild GetChild()
        {
            return child;
        }
        
    }
}
