/*
 * Gives Lua scripts control of an IDaoXianTouAction fetched lazily through GetAction. CreatePair
 * builds from a start path and an end path and returns an int array, and later calls address nodes
 * and posts by integer id. Two range properties are tagged for replication yet keep no value of
 * their own, reading and writing straight through to the action. Three callback setters wrap Lua
 * functions so that each event reaches Lua with the owner's instance table followed by the node
 * and post ids.
 */
using AgentSystem;
using AgentAttributeInCSharp;
using UnityEngine;
using NLua;
using ASETool;
using IxroTix;

namespace AgentSystemExtension
{
    public class AgentComponent_VLabDaoXianTou : AgentComponentBase
    {
        IDaoXianTouAction _action;
        IDaoXianTouAction action
        {
            get
            {
                if(_action == null)
                    _action = this.GetAction<IDaoXianTouAction>();
                return _action;
            }
        }

        /// <summary>
        /// Replication is declared on the component property, but the value lives in the action, so
        /// a change made directly on the action also shows up here.
        /// </summary>
        [AgentAttriInProperty(isreplicate = true)]
        public float DetectAbsorbRange
        {
            get { return action.DetectAbsorbRange; }
            set
            {
                action.DetectAbsorbRange = value;
            }
        }

        [AgentAttriInProperty(isreplicate = true)]
        public float DetectRange
        {
            get { return action.DetectRange; }
            set
            {
                action.DetectRange = value;
            }
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.Write)]
        public int[] CreatePair(string startPath, string endPath)
        {
            return action.CreatePair(startPath, endPath);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.Write)]
        public void SetAbsorbCallback(LuaFunction callback)
        {
            // All three setters use the same wrapping: the Lua function gets the owner's instance
            // table, then nodeId and postId. A null callback leaves a handler that does nothing.
            action.SetAbsorbCallback((nodeId, postId) =>
            {
                callback?.Call(Owner.insTable, nodeId, postId);
            });
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.Write)]
        public void SetUnAbsorbCallback(LuaFunction callback)
        {
            action.SetUnAbsorbCallback((nodeId, postId) =>
            {
                callback?.Call(Owner.insTable, nodeId, postId);
            });
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.Write)]
        public void SetAbsorbFailCallback(LuaFunction callback)
        {
            action.SetAbsorbFailCallback((nodeId, postId) =>
            {
                callback?.Call(Owner.insTable, nodeId, postId);
            });
        }

        /// <summary>
        /// Forwards the entity id and hands back the action's bool unchanged; this component adds
        /// no check of its own.
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.Write)]
        public bool Bind(ulong entityID)
        {
            return action.Bind(entityID);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.Write)]
        public bool DirectAbsorb(int nodeId, int postId)
        {
            return action.DirectAbsorb(nodeId, postId);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.Write)]
        public void TryUnAbsorb(int nodeId)
        {
            action.TryUnAbsorb(nodeId);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.Write)]
        public void StartDetect(int nodeId)
        {
            action.StartDetect(nodeId);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.Write)]
        public void StopDetect(int nodeId)
        {
            action.StopDetect(nodeId);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.Write)]
        public void SetEffectActive(int nodeId, bool active)
        {
            action.SetEffectActive(nodeId, active);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.Write)]
        public void LightAllJieXianZhu(bool light)
        {
            action.LightAllJieXianZhu(light);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.Write)]
        public void RefreshPosition()
        {
            action.RefreshPosition();
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.Write)]
        public void SetStartColliderSize(Vector3 center, Vector3 size)
        {
            action.SetStartColliderSize(center, size);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.Write)]
        public void SetEndColliderSize(Vector3 center, Vector3 size)
        {
            action.SetEndColliderSize(center, size);
        }

    }
}
