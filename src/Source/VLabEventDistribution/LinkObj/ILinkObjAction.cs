/*
 * Declares parent and child links created from paths, each returning an int id. Relations are
 * built or broken by pairing a parent id with a child id, and a flag on each side is set per id.
 */
using ASETool;

namespace IxroTix
{
    /// <summary>
    /// 物体关联接口
    /// </summary>
    public interface ILinkObjAction : ISRBindEntity
    {
        int CreateParentLink(string path);

        int CreateChildLink(string path);

        void BuildLinkRelation(int parentId, int childId);

        void BreakLinkRelation(int parentId, int childId);

        void RefreshPosition(int parentID);

        void SetParentAffectChild(int parentId, bool isEnable);

        void SetChildFollowParent(int childId, bool isEnable);
    }
}
