/*
 * Forwards Lua-callable indicator-line calls to an IIndicatorLineAction that is cached on first
 * use. A caller binds an entity, then CreateIndicatorLine returns an int id, which the setters and
 * DisposeObject take. Arguments go through CheckType, which logs an error for a null value. Action
 * exceptions are caught and logged, so callers see false, -1 or no effect instead.
 */
using AgentAttributeInCSharp;
using IxroTix;
using System;
using UnityEngine;
using ASETool;

namespace AgentSystemExtension
{
    class AgentComponent_VLabIndicatorLine : AgentSystem.AgentComponentBase
    {
        private IIndicatorLineAction _action = null;
        private IIndicatorLineAction action
        {
            get
            {
                if (_action == null)
                {
                    _action = this.GetAction<IIndicatorLineAction>();
                }
                return _action;
            }
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.LUA,FuncNetPro =FUNCNETPRO.NONE)]
        public bool Bind(ulong entityID)
        {
            try
            {
                // entityID is a ulong and can never be null, so this check always passes.
                if (!CheckType(entityID, 1)) return false;    
                return action.Bind(entityID);
            }
            catch (Exception e)
            {
                Debug.LogError("Error: " + e.Message);
            }
            return false;
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.LUA,FuncNetPro =FUNCNETPRO.NONE)]
        public int CreateIndicatorLine(string _path, int _dir, Vector3 _origin, Vector3 _terminus, Vector3 _rot, int _type = 2)
        {
            try
            {
                // Of these six arguments only the string _path can fail; the others are value
                // types.
                if (!CheckType(_path, 1)) return -1;
                if (!CheckType(_dir, 2)) return -1;
                if (!CheckType(_origin, 3)) return -1;
                if (!CheckType(_terminus, 4)) return -1;
                if (!CheckType(_rot, 5)) return -1;
                if (!CheckType(_type, 6)) return -1;
                // _type is 2 when a C# caller leaves it out. The returned id is the _id expected
                // by the later methods.
                return action.CreateIndicatorLine(_path, _dir, _origin, _terminus, _rot, _type);
            }
            catch (Exception e)
            {
                Debug.LogError("Error: " + e.Message);
            }
            // Reached only after a caught exception; the result is -1, the same as for a failed
            // check.
            return -1;
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.LUA,FuncNetPro =FUNCNETPRO.NONE)]
        public void SetOrigin(int _id, Vector3 _origin)
        {
            // In the setters the checks run before the try block. This is harmless, because
            // CheckType only compares and logs.
            if (!CheckType(_id, 1)) return;
            if (!CheckType(_origin, 2)) return;
            try
            {
                action.SetOrigin(_id, _origin);
            }
            catch (Exception e)
            {
                Debug.LogError("Error: " + e.Message);
            }
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.LUA,FuncNetPro =FUNCNETPRO.NONE)]
        public void SetRotation(int _id, Vector3 _r)
        {
            if (!CheckType(_id, 1)) return;
            if (!CheckType(_r, 2)) return;
            try
            {
                action.SetRotation(_id, _r);
            }
            catch (Exception e)
            {
                Debug.LogError("Error: " + e.Message);
            }
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.LUA,FuncNetPro =FUNCNETPRO.NONE)]
        public void SetTerminus(int _id, Vector3 _terminus)
        {
            if (!CheckType(_id, 1)) return;
            if (!CheckType(_terminus, 2)) return;
            try
            {
                action.SetTerminus(_id, _terminus);
            }
            catch (Exception e)
            {
                Debug.LogError("Error: " + e.Message);
            }
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.LUA,FuncNetPro =FUNCNETPRO.NONE)]
        public void DisposeObject(int _id)
        {
            if (!CheckType(_id, 1)) return;
            try
            {
                // Takes the id returned by CreateIndicatorLine; this wrapper keeps no record of
                // which ids are still live.
                action.DisposeObject(_id);
            }
            catch (Exception e)
            {
                Debug.LogError("Error: " + e.Message);
            }
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.LUA,FuncNetPro =FUNCNETPRO.NONE)]
        public void SetActive(int _id, bool _t)
        {
            if (!CheckType(_id, 1)) return;
            try
            {
                // The flag is not checked, but being a bool it could not fail CheckType anyway.
                action.SetActive(_id, _t);
            }
            catch (Exception e)
            {
                Debug.LogError("Error: " + e.Message);
            }
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.LUA,FuncNetPro =FUNCNETPRO.NONE)]
        public void SetBorder(int _iid, Color _lc, Color _rc, Vector2 _lSize, Vector2 _rSize)
        {
            if (!CheckType(_iid, 1)) return;
            if (!CheckType(_lc, 2)) return;
            if (!CheckType(_rc, 3)) return;
            if (!CheckType(_lSize, 4)) return;
            if (!CheckType(_rSize, 5)) return;
            try
            {
                // All five arguments are value types, so the checks pass and only the try block
                // can stop an error.
                action.SetBorder(_iid, _lc, _rc, _lSize, _rSize);
            }
            catch (Exception e)
            {
                Debug.LogError("Error: " + e.Message);
            }
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.LUA,FuncNetPro =FUNCNETPRO.NONE)]
        public void SetLine(int _id, Color _lc, Color _rc, float _h)
        {
            if (!CheckType(_id, 1)) return;
            if (!CheckType(_lc, 2)) return;
            if (!CheckType(_rc, 3)) return;
            if (!CheckType(_h, 4)) return;
            try
            {
                // _h is a float forwarded as given; no range check is applied.
                action.SetLine(_id, _lc, _rc, _h);
            }
            catch (Exception e)
            {
                Debug.LogError("Error: " + e.Message);
            }
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.LUA,FuncNetPro =FUNCNETPRO.NONE)]
        public void SetText(int _id, Color _c, Color _oc, float _size, Vector2 _oSize)
        {
            if (!CheckType(_id, 1)) return;
            if (!CheckType(_c, 2)) return;
            if (!CheckType(_oc, 3)) return;
            if (!CheckType(_size, 4)) return;
            if (!CheckType(_oSize, 4)) return;
            try
            {
                // Colours, size and offset size go to the action in the order they were received.
                action.SetText(_id, _c, _oc, _size, _oSize);
            }
            catch (Exception e)
            {
                Debug.LogError("Error: " + e.Message);
            }
        }

        /// <summary>
        /// Only null references fail this check. A failure is logged with Debug.LogError using the
        /// 1-based position _index.
        /// </summary>
        private bool CheckType<T>(T _value, int _index)
        {
            if (_value != null)
                return true;
            Debug.LogError("第" + _index + "个参数类型不符合规范！");
            return false;
        }
    }

}
