/*
 * Forwards each public call to an IInterferenceFBCtrlAction that is looked up on first use and
 * then cached, passing arguments through unchanged and returning the action's results as they are.
 * Bind reports success as a bool, Create returns an int, and each setter takes an int id as its
 * first argument.
 */
using AgentAttributeInCSharp;
using AgentSystem;
using IxroTix;
using ASETool;
using System;
using UnityEngine;

namespace AgentSystemExtension
{
    class AgentComponent_VLabInterferenceFBCtrl : AgentComponentBase
    {
        /// <summary>
        /// Starts null and is filled only through the action property below, so the lookup is
        /// deferred until the first call that needs it.
        /// </summary>
        private IInterferenceFBCtrlAction _action = null;

        private IInterferenceFBCtrlAction action
        {
            get
            {
                // The lookup runs only while the cache is null: after one non-null result the same
                // instance is reused, while a null result leaves the cache empty so the next
                // access tries again.
                if (_action == null)
                {
                    _action = this.GetAction<IInterferenceFBCtrlAction>();
                }
                return _action;
            }
        }

        /// <summary>
        /// 绑定角色，绑定时需使用角色的entityID，如果方法返回值为false则说明绑定失败
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ONLYFORHOST, FuncNetPro = FUNCNETPRO.EXECONLOCAL)]
        public bool Bind(UInt64 entityID)
        {
            return action.Bind(entityID);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ONLYFORHOST, FuncNetPro = FUNCNETPRO.EXECONLOCAL)]
        public int Create(string subpath,string fabopath)
        {
            // The int from the action is returned unchanged, with no check here.
            return action.Create(subpath, fabopath);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ONLYFORHOST, FuncNetPro = FUNCNETPRO.EXECONLOCAL)]
        public void SetSourceWidth(int id, float width)
        {
            action.SetSourceWidth(id, width);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ONLYFORHOST, FuncNetPro = FUNCNETPRO.EXECONLOCAL)]
        public void SetIterSpeed(int id,int _speed)
        {
            action.SetIterSpeed(id, _speed);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ONLYFORHOST, FuncNetPro = FUNCNETPRO.EXECONLOCAL)]
        public void SetSourceCount(int id, int _sourceCount, bool isWall, float interval)
        {
            action.SetSourceCount(id, _sourceCount, isWall, interval);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ONLYFORHOST, FuncNetPro = FUNCNETPRO.EXECONLOCAL)]
        public void SetSourcePosition(int id, int sourceIndex, float x, float y)
        {
            // id, sourceIndex and both coordinates go straight through, so any range checking is
            // left to the action.
            action.SetSourcePosition(id, sourceIndex, x, y);
        }
    }
}
