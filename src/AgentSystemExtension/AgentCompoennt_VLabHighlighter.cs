/*
 * Forwards Lua-callable highlight calls to an IHighlighterAction that is fetched on first use and
 * then cached. There are two families of methods: one acts on the bound entity as a whole, and one
 * acts on sub-highlighters. CreateSubHighlighter returns an int index, and that index is what the
 * Sub* methods and the Highid overloads take. No wrapper here checks arguments or catches
 * exceptions, so failures from the action reach the Lua caller.
 */
using AgentAttributeInCSharp;
using IxroTix;
using UnityEngine;
using ASETool;

namespace AgentSystemExtension
{
    public class AgentComponent_VLabHighlighter : AgentSystem.AgentComponentBase
    {
        /// <summary>
        /// Remains null until GetAction returns something non-null; until then every access looks
        /// the action up again.
        /// </summary>
        private IHighlighterAction _action = null;
        private IHighlighterAction action
        {
            get
            {
                if (_action == null)
                {
                    _action = this.GetAction<IHighlighterAction>();
                }
                return _action;
            }
        }

        /// <summary>
        /// Read-only and marked isreplicate. The value is read live from the action on each get,
        /// and nothing is stored in this component.
        /// </summary>
        [AgentAttriInProperty(isreplicate = true)]
        public bool highlighted
        {
            get
            {
                return action.highlighted;
            }
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.LUA,FuncNetPro =FUNCNETPRO.NONE)]
        public bool Bind(ulong entityID)
        {
            return action.Bind(entityID);
        }

        /// <summary>
        /// A C# caller that omits time gets 2. Both colours and the flag go to the action in the
        /// order given.
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.LUA,FuncNetPro =FUNCNETPRO.NONE)]
        public void Flash(bool isOn, Color formColor, Color toColor, float time = 2)
        {
            action.Flash(isOn, formColor, toColor, time);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.LUA,FuncNetPro =FUNCNETPRO.NONE)]
        public void FlashTime(Color formColor, Color toColor, float time, float overTime)
        {
            // time and overTime are passed in that order, without any check on their relation or
            // sign.
            action.FlashTime(formColor, toColor, time, overTime);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.LUA,FuncNetPro =FUNCNETPRO.NONE)]
        public void Highlight(bool isOn, Color color)
        {
            action.Highlight(isOn, color);
        }


        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.LUA,FuncNetPro =FUNCNETPRO.NONE)]
        public void UpdateVRTK_Mesh()
        {
            // The parameterless overload has a counterpart below that takes a sub-highlighter
            // index.
            action.UpdateVRTK_Mesh();
        }

        [AgentAttriInFunction(LuaAccess=LUAACCESSTYPE.LUA,FuncNetPro=FUNCNETPRO.NONE)]
        public void SetNonHighlighter(string childPath)
        {
            action.SetNonHighlighter(childPath);
        }

        /// <summary>
        /// 创建订阅发光器
        /// </summary>
        /// <param name="path">子查找路径</param>
        /// <returns>订阅发光器的索引</returns>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.LUA,FuncNetPro =FUNCNETPRO.NONE)]
        public int CreateSubHighlighter(string path)
        {
            // The returned index is the Highid value used by SubHighlight, SubFlash, SubFlashTime
            // and the indexed overloads.
            return action.CreateSubHighlighter(path);
        }

        [AgentAttriInFunction(LuaAccess=LUAACCESSTYPE.LUA,FuncNetPro=FUNCNETPRO.NONE)]
        public void SubHighlight(int Highid,bool isOn, Color color)
        {
            // Highid should be an index returned by CreateSubHighlighter; this wrapper does not
            // check it.
            action.SubHighlight(Highid, isOn, color);
        }

        [AgentAttriInFunction(LuaAccess=LUAACCESSTYPE.LUA,FuncNetPro=FUNCNETPRO.NONE)]
        public void SubFlash(int Highid,bool isOn, Color formColor, Color toColor,float time = 2)
        {
            action.SubFlash(Highid, isOn, formColor, toColor, time);
        }

        [AgentAttriInFunction(LuaAccess=LUAACCESSTYPE.LUA,FuncNetPro=FUNCNETPRO.NONE)]
        public void SubFlashTime(int Highid, Color formColor, Color toColor, float time, float overTime)
        {
            action.SubFlashTime(Highid, formColor, toColor, time, overTime);
        }

        [AgentAttriInFunction(LuaAccess=LUAACCESSTYPE.LUA,FuncNetPro=FUNCNETPRO.NONE)]
        public void UpdateVRTK_Mesh(int Highid)
        {
            // This overload differs from the parameterless UpdateVRTK_Mesh only by passing Highid
            // through.
            action.UpdateVRTK_Mesh(Highid);
        }


        [AgentAttriInFunction(LuaAccess=LUAACCESSTYPE.LUA,FuncNetPro=FUNCNETPRO.NONE)]
        public void SetNonHighlighter(int Highid,string childPath)
        {
            // This overload passes Highid along with childPath.
            action.SetNonHighlighter(Highid, childPath);
        }
    }
}
