/*
 * Exposes an ILorentzForceAction to Lua as a set of methods. The action is looked up once and
 * cached. Create takes a path and two radii and returns an int. The other methods each take an int
 * id plus one value and pass both on. Nothing is checked here: radii, intervals and ids reach the
 * action exactly as given.
 */
using ASETool;
using IxroTix;
using ASEVLabMessageUnity;
using AgentAttributeInCSharp;
using AgentSystem;
using UnityEngine;

namespace AgentSystemExtension
{
	internal class AgentComponent_VLabLorentzForce : AgentComponentBase
    {
        /// <summary>
        /// Holds the cached action. It stays null until the action property is first read.
        /// </summary>
        private ILorentzForceAction _action = null;

        private ILorentzForceAction action
        {
            get
            {
                // The lookup runs only while the cache is empty. If GetAction returns null, the
                // lookup runs again on every later access, and the forwarded call throws
                // NullReferenceException.
                if (_action == null)
                {
                    _action = this.GetAction<ILorentzForceAction>();
                }

                return _action;
            }
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.WHOLELUAREADABLE, FuncNetPro =
            AgentAttributeInCSharp.FUNCNETPRO.CLIENTMASTER)]
        public bool Bind(ulong entityID)
        {
            return action.Bind(entityID);
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.WHOLELUAREADABLE, FuncNetPro =
            AgentAttributeInCSharp.FUNCNETPRO.CLIENTMASTER)]
        public int Create(string path, float innerCircleRadius, float outsideCircleRadius)
        {
            // The arguments keep their order: path, inner radius, outside radius. The wrapper does
            // not check that the inner radius is smaller than the outside one.
            return action.Create(path,innerCircleRadius,outsideCircleRadius);
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.WHOLELUAREADABLE, FuncNetPro =
            AgentAttributeInCSharp.FUNCNETPRO.CLIENTMASTER)]
        public void SetAllLineEnable(int id,bool state)
        {
            // This passes the id and the on/off state together in one call. The id is not
            // validated against values that Create returned.
            action.SetAllLineEnable(id,state);
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.WHOLELUAREADABLE, FuncNetPro =
            AgentAttributeInCSharp.FUNCNETPRO.CLIENTMASTER)]
        public void SetBendMultiple(int id,float value)
        {
            action.SetBendMultiple(id,value);
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.WHOLELUAREADABLE, FuncNetPro =
            AgentAttributeInCSharp.FUNCNETPRO.CLIENTMASTER)]
        public void SetLineOutWard(int id, bool outward)
        {
            action.SetLineOutWard(id, outward);
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.WHOLELUAREADABLE, FuncNetPro =
            AgentAttributeInCSharp.FUNCNETPRO.CLIENTMASTER)]
        public void UpdateLineLayout(int id,float interval)
        {
            // The interval is passed unchanged. Zero or negative values are not screened here.
            action.UpdateLineLayout(id,interval);
        }

    }
}
