/*
 * Keeps static registries of link parents and link children, each built from a path under the
 * ability's game object and looked up by its integer ID. The other methods fetch entries by ID and
 * pass the call to the parent or child object, so linking needs both IDs created first. When an ID
 * is missing, building, breaking and refreshing log an error, while the two lock setters return
 * silently.
 */
using System.Collections.Generic;
using UnityEngine;
namespace IxroTix
{
    //链接效果动作
    //不包含序列化


    [Autofac.Register(Singleton = false)]
    class CLinkRelationAction : CommonAbilityBase,ILinkObjAction
    {
        
        /// <summary>
        /// Static, so links created through any instance can be found by ID from any other.
        /// </summary>
        private static Dictionary<int, CLinkParent> _linkparent = new Dictionary<int, CLinkParent>();
        private static Dictionary<int, CLinkChild> _linkchild = new Dictionary<int, CLinkChild>();
        
        public int CreateChildLink(string path)
        {
            CLinkChild childclink = new CLinkChild(base.GO, path);
            // Failure here returns 0, and the later lookups return null for it because no entry is
            // stored.
            if (childclink != null && childclink.GetID() != int.MinValue)
            {
                // Add throws if a child with the same ID is already registered.
                _linkchild.Add(childclink.GetID(),childclink);
                return childclink.GetID();
            }
            else
            {
                return 0;
            }
        }

        public int CreateParentLink(string path)
        {
            CLinkParent parentlink=new CLinkParent(base.GO,path);
            if (parentlink != null && parentlink.GetID() != int.MinValue)
            {
                _linkparent.Add(parentlink.GetID(),parentlink);
                return parentlink.GetID();

            }
            else
            {
                return 0;
            }
        }

        public void BuildLinkRelation(int parentId, int childId)
        {
           CLinkParent parentLink=GetParentItem(parentId);
           CLinkChild childlink=GetChildItem(childId);
            if (parentLink == null || childlink == null)
            {
                Debug.LogError("子的链接或者父的链接有一个为空");
            }
            else
            {
                parentLink.BuildLinkRelation(childlink);
            }
        }

        public void BreakLinkRelation(int parentId, int childId)
        {
            CLinkParent parentlink = GetParentItem(parentId);
            CLinkChild childlink = GetChildItem(childId);
            if (parentlink == null|| childlink == null)
            {
                Debug.LogError("子的链接或者父的链接有一个为空");
            }
            else
            {
                parentlink.BreakLinkRelation(childlink);
            }
        }

        /// <summary>
        /// isEnable is passed to the parent's SetLock; an unknown parent ID is ignored.
        /// </summary>
        public void SetParentAffectChild(int parentId, bool isEnable)
        {
            CLinkParent parentLink = GetParentItem(parentId);
            if (parentLink == null)
            {
                return;
            }
            else
            {
                parentLink.SetLock(isEnable);
            }
        }


        public void RefreshPosition(int parentId)
        {
           CLinkParent parentlink=GetParentItem(parentId);
            if (parentlink == null)
            {
                Debug.LogError("父链接为空");
            }
            else
            {
                parentlink.RefreshPosition();
            }
        }

        public void SetChildFollowParent(int childId,bool isEnable)
        {
            CLinkChild childLink = GetChildItem(childId);
            if (childLink == null)
            {
                return;
            }
            else
            {
                childLink.SetLock(isEnable);
            }
        }

        /// <summary>
        /// TryGetValue leaves null when the ID is absent, so both helpers return null for unknown
        /// IDs.
        /// </summary>
        protected CLinkChild GetChildItem(int ID)
        {
            CLinkChild childlink = null;
            _linkchild.TryGetValue(ID, out childlink);
            return childlink;

        }

        protected CLinkParent GetParentItem(int ID)
        {
            CLinkParent parentlink = null;
            _linkparent.TryGetValue(ID, out parentlink);
            return parentlink;

        }
    }

    
}
