/*
 * Links objects in parent and child relations by forwarding calls to a lazily cached
 * ILinkObjAction. CreateParentLink and CreateChildLink each return an int ID for the node made at
 * a path. BuildLinkRelation, BreakLinkRelation and the per-node setters take those IDs. This class
 * holds no state except the cached action.
 */
using System;
using AgentSystem;
using ASETool;
using AgentAttributeInCSharp;
using IxroTix;


namespace AgentSystemExtension
{

    /// <summary>
    /// 物体间的关联关系
    /// </summary>
    class AgentComponent_VLabLinkRelation : AgentComponentBase
    {
        private ILinkObjAction action
        {
            get
            {
                // A null from GetAction is not kept, so the lookup repeats on the next access
                // until an action is found.
                if (_action == null)
                {
                    _action = this.GetAction<ILinkObjAction>();

                }
                return _action;
            }
        }
        private ILinkObjAction _action = null;


        /// <summary>
        /// 绑定
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READANDWRITE, FuncNetPro = FUNCNETPRO.LOCAL)]
        public bool Bind(UInt64 entityID)
        {
            return action.Bind(entityID);
        }


        /// <summary>
        /// 制造父物体的关联节点
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READANDWRITE, FuncNetPro = FUNCNETPRO.LOCAL)]
        public int CreateParentLink(string path)
        {
            // Returns the action's ID unchanged; it is the value to pass as parentId to the link,
            // affect and refresh methods.
            return action.CreateParentLink(path);
        }


        /// <summary>
        /// 建立连接关系
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READANDWRITE, FuncNetPro = FUNCNETPRO.LOCAL)]
        public void BuildLinkRelation(int parentId, int childId)
        {
            // Both IDs go to the action as given; this class does not verify that they came from
            // the matching Create methods.
            action.BuildLinkRelation(parentId, childId);
        }


        /// <summary>
        /// 设置父物体是否可以影响子物体
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READANDWRITE, FuncNetPro = FUNCNETPRO.LOCAL)]
        public void SetParentAffectChild(int parentId, bool isEnable)
        {
            action.SetParentAffectChild(parentId, isEnable);
        }


        /// <summary>
        /// 设置父物体脚本锚点刷新
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READANDWRITE, FuncNetPro = FUNCNETPRO.LOCAL)]
        public void RefreshPosition(int parentID)
        {
            action.RefreshPosition(parentID);
        }


        /// <summary>
        /// 制造子物体的关联节点
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READANDWRITE, FuncNetPro = FUNCNETPRO.LOCAL)]
        public int CreateChildLink(string path)
        {
          return  action.CreateChildLink(path);
        }


        /// <summary>
        /// 设置子对象跟随父对象动
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READANDWRITE, FuncNetPro = FUNCNETPRO.LOCAL)]
        public void SetChildFollowParent(int childId,bool isEnable)
        {
             // childId is the value returned by CreateChildLink, and the flag goes to the action
             // unchanged.
             action.SetChildFollowParent( childId, isEnable);
        }

        /// <summary>
        /// 断开连接关系
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READANDWRITE, FuncNetPro = FUNCNETPRO.LOCAL)]
        public void BreakLinkRelation(int parentId, int childId)
        {
             // Takes the same pair of IDs as BuildLinkRelation, parent first and then child.
             action.BreakLinkRelation( parentId,  childId);
        }

    }
}
