/****************************************************
    文件：AgentComponent_VLabCloseInfoCtrl.cs
    日期：2022/6/15 16:24:18
	功能：靠近Info组件
*****************************************************/
using AgentAttributeInCSharp;
using AgentSystem;
using ASETool;
using IxroTix;
using Autofac.Core;
using NLua;
using System;
using VLabGeneralAbility.Adsorb;
namespace AgentSystemExtension
{
    /// <summary>
    /// Lets Lua create and configure close-info entries through an ICloseInfoAction that is fetched
    /// lazily and cached. CreatCloseInfo returns an int id for an entity and path, and SetDistance
    /// and the three Set*ByClose methods each take an int id. Each Set*ByClose wraps the Lua
    /// function in an Action&lt;UInt64, string&gt;. When the action fires it, the wrapper calls Lua
    /// with the owner's insTable followed by the id and path the action reports.
    /// </summary>
    class AgentComponent_VLabCloseInfoCtrl : AgentComponentBase
    {
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.ALL_FUNCS, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.INVALID)]
        public bool Bind(ulong entityID)
        {
            return action.Bind(entityID);
        }
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.ALL_FUNCS, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.INVALID)]
        public int CreatCloseInfo(ulong entityID, string path)
        {
            return action.CreatCloseInfo(entityID, path);
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.ALL_FUNCS, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.INVALID)]
        public void SetDistance(int id, float distance)
        {
            action.SetDistance(id, distance);
        }
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.ALL_FUNCS, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.INVALID)]
        public void SetOnBeginByClose(int id, LuaFunction _action)
        {
            // The captured LuaFunction is checked only when the event fires, so registering nil
            // gives a callback that does nothing instead of failing here.
            Action<UInt64, string> enterAction = (ID, Path) =>
            {
                if (_action == null)
                    return;

                // Lua receives the owner's insTable, then the UInt64 id and the path supplied by
                // the action.
                _action.Call(Owner.insTable, ID, Path);
            };

            action.SetOnBeginByClose(id, enterAction);
        }
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.ALL_FUNCS, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.INVALID)]
        public void SetOnByClose(int id, LuaFunction _action)
        {
            // Same wrapper shape as SetOnBeginByClose; only the registration call differs.
            Action<UInt64, string> enterAction = (ID, Path) =>
            {
                if (_action == null)
                    return;

                _action.Call(Owner.insTable, ID, Path);
            };

            action.SetOnByClose(id, enterAction);
        }
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.ALL_FUNCS, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.INVALID)]
        public void SetOnEndByClose(int id, LuaFunction _action)
        {
            // Same wrapper again, registered through SetOnEndByClose.
            Action<UInt64, string> enterAction = (ID, Path) =>
            {
                if (_action == null)
                    return;

                _action.Call(Owner.insTable, ID, Path);
            };

            action.SetOnEndByClose(id, enterAction);
        }
        /// <summary>
        /// Cached action. The LuaFunction parameters named _action in the setters hide this field.
        /// </summary>
        private ICloseInfoAction _action = null;

        private ICloseInfoAction action
        {
            get
            {// 面向接口编程，避免太直接依赖于具体实现
                // Fetched on first use, and fetched again on each access while GetAction returns
                // null.
                if (_action == null)
                {
                    _action = this.GetAction<ICloseInfoAction>();
                }
                return _action;
            }
        }

    }
}
