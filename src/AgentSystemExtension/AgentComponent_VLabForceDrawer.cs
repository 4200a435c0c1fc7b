/*
 * Exposes a force-diagram drawer to Lua, forwarding to an IForceDrawerAction that is fetched from
 * the agent on first use and then cached. Most public methods first run CheckType on each
 * argument, then wrap the action call in try/catch, so any exception is logged and turned into a
 * sentinel: -1 for ints, null for arrays, false for bools and nothing for void methods. Lua tables
 * describing a force become ForceDrawer.ForceSetting through NewForceSetting, which reads values
 * by position. Bind and ChangeLineType have no try/catch, so exceptions from the action reach the
 * caller.
 */
using AgentAttributeInCSharp;
using AgentSystem;
using ASETool;
using IxroTix;
using NLua;
using System;
using System.Text;
using UnityEngine;
using VLabGeneralAbility.ForceDrawer;

namespace AgentSystemExtension
{
    class AgentComponent_VLabForceDrawer : AgentComponentBase
    {
        /// <summary>
        /// 行为
        /// </summary>
        private IForceDrawerAction action
        {
            get
            {
                // Null results are not cached, so the lookup repeats until GetAction returns an
                // action.
                if (_action == null)
                {
                    _action = this.GetAction<IForceDrawerAction>();
                }
                return _action;
            }
        }

        /// <summary>
        /// 行为缓存
        /// </summary>
        IForceDrawerAction _action = null;



        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.SUPPORT_IN_LUA)]
        public bool Bind(ulong _entityID)
        {
            // CheckType only tests for null, and a ulong can never be null, so this check always
            // passes.
            if (!this.CheckType(_entityID, 1))
                return false;

            return action.Bind(_entityID);
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.SUPPORT_IN_LUA)]
        public bool Init()
        {
            // An exception from the action is logged and reported as false, the same as the action
            // itself returning false.
            try
            {
                return action.Init();
            }
            catch (Exception _err)
            {
                Debug.LogError("Error: " + _err.Message);
            }

            return false;
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.SUPPORT_IN_LUA)]
        public int CreateForceSystem(ulong _entityID, string _path, Vector3 _vec)
        {
            // Only _path can fail these checks, since ulong and Vector3 are value types. The
            // result is -1 when a check fails or the action throws.
            if (!this.CheckType(_entityID, 1))
                return -1;

            if (!this.CheckType(_path, 2))
                return -1;

            if (!this.CheckType(_vec, 2))
                return -1;

            try
            {
                return action.CreateForceSystem(_entityID, _path, _vec);
            }
            catch (Exception _err)
            {
                Debug.LogError("Error: " + _err.Message);
            }
            return -1;
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.SUPPORT_IN_LUA)]
        public int[] CalculateAllForce(int _sysId, LuaTable _fsa, LuaTable _rfsa)
        {
            if (!this.CheckType(_sysId, 1))
                return null;

            if (!this.CheckType(_fsa, 2))
                return null;

            if (!this.CheckType(_rfsa, 3))
                return null;

            try
            {
                // Values are first copied into arrays so they can be indexed. A value that is not
                // a LuaTable makes the foreach cast throw, which the catch turns into a null
                // result.
                var _fsaTmp = new LuaTable[_fsa.Values.Count];
                var _rfsaTmp = new LuaTable[_rfsa.Values.Count];

                var _fsas = new ForceDrawer.ForceSetting[_fsaTmp.Length];
                var _rfsas = new ForceDrawer.ForceSetting[_rfsaTmp.Length];

                int _offset = 0;
                foreach (LuaTable _l in _fsa.Values)
                {
                    _fsaTmp[_offset] = _l;
                    _offset += 1;
                }

                _offset = 0;
                foreach (LuaTable _l in _rfsa.Values)
                {
                    _rfsaTmp[_offset] = _l;
                    _offset += 1;
                }

                // Each entry becomes a ForceSetting at the same position it was enumerated in.
                for (int _index = 0, _length = _fsaTmp.Length; _index != _length; ++_index)
                {
                    _fsas[_index] = NewForceSetting(_fsaTmp[_index]);
                }

                for (int _index = 0, _length = _rfsaTmp.Length; _index != _length; ++_index)
                {
                    _rfsas[_index] = NewForceSetting(_rfsaTmp[_index]);
                }

                // Both tables must yield entries; an empty _fsa or _rfsa returns null without
                // calling the action.
                if (_fsas.Length == 0 || _rfsas.Length == 0)
                    return null;

                return action.CalculateAllForce(_sysId, _fsas, _rfsas);
            }
            catch (Exception _err)
            {
                Debug.LogError("Error: " + _err.Message);
            }

            return null;
        }

        /// <summary>
        /// Reads a force description by position in the table's Values order: type, target point
        /// name, force name, width, color, direction. Entries past the sixth are ignored, and
        /// missing ones leave the fields as new ForceSetting() sets them. For example, {"FULL",
        /// "A", "F1", 2, color, dir} gives a full line of width 2.0f. Wrong types throw
        /// InvalidCastException, which each caller catches.
        /// </summary>
        ForceDrawer.ForceSetting NewForceSetting(LuaTable _t)
        {
            int _offset = 0;
            ForceDrawer.ForceSetting _v = new ForceDrawer.ForceSetting();
            foreach (object _o in _t.Values)
            {
                switch (_offset)
                {
                    default:
                        break;
                    case 0:
                        // Only the exact string FULL gives a full line; any other string, such as
                        // full or DASH, gives a dashed line.
                        _v.type = ((string)_o).Equals("FULL") ?
                            ForceDrawer.LineType.FULL : ForceDrawer.LineType.DASH;
                        break;
                    case 1:
                        _v.targetPointName = (string)_o;
                        break;
                    case 2:
                        _v.forceName = (string)_o;
                        break;
                    case 3:
                        // Convert.ToSingle accepts whatever numeric type the Lua number arrives
                        // as, so 2 becomes 2.0f. The Color and Vector3 below must already be those
                        // types.
                        _v.width = Convert.ToSingle(_o);
                        break;
                    case 4:
                        _v.color = (Color)_o;
                        break;
                    case 5:
                        _v.forceDirection = (Vector3)_o;
                        break;
                }
                _offset += 1;
            }

            return _v;
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.SUPPORT_IN_LUA)]
        public int CalculateResultantForce(int _sysId, int _f1ID, int _f2ID, LuaTable _rFsTable)
        {
            if (!this.CheckType(_sysId, 1))
                return -1;

            if (!this.CheckType(_f1ID, 2))
                return -1;

            if (!this.CheckType(_f2ID, 3))
                return -1;

            // Only _rFsTable can fail here, since the three ids are ints.
            if (!this.CheckType(_rFsTable, 4))
                return -1;

            try
            {
                // The resultant's settings come from _rFsTable, while the two forces are referred
                // to by id.
                ForceDrawer.ForceSetting _rV = NewForceSetting(_rFsTable);
                return action.CalculateResultantForce(_sysId, _f1ID, _f2ID, _rV);
            }
            catch (Exception _err)
            {
                Debug.LogError("Error: " + _err.Message);
            }

            return -1;
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.SUPPORT_IN_LUA)]
        public void ChangeLineType(int _lineID, int _type)
        {
            if (!this.CheckType(_lineID, 1))
                return;

            if (!this.CheckType(_type, 2))
                return;

            // _type is forwarded as an int; the FULL string form that NewForceSetting reads is not
            // used here.
            action.ChangeLineType(_lineID, _type);
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.SUPPORT_IN_LUA)]
        public int CreateForce(int _sysId, LuaTable _fsTable)
        {
            if (!this.CheckType(_sysId, 1))
                return -1;

            if (!this.CheckType(_fsTable, 2))
                return -1;

            try
            {
                // -1 also comes back when converting _fsTable throws.
                ForceDrawer.ForceSetting _fs = NewForceSetting(_fsTable);

                return action.CreateForce(_sysId, _fs);
            }
            catch (Exception _err)
            {
                Debug.LogError("Error: " + _err.Message);
            }

            return -1;
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.SUPPORT_IN_LUA)]
        public void DestroyAllForceSystem()
        {
            try
            {
                // Errors are only logged, and the caller gets no sign of failure.
                action.DestroyAllForceSystem();
            }
            catch (Exception _err)
            {
                Debug.LogError("Error: " + _err.Message);
            }
        }


        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.SUPPORT_IN_LUA)]
        public bool DestroyForceSystem(int _sysId)
        {
            if (!this.CheckType(_sysId, 1))
                return false;

            try
            {
                return action.DestroyForceSystem(_sysId);
            }
            catch (Exception _err)
            {
                Debug.LogError("Error: " + _err.Message);
            }

            return false;
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.SUPPORT_IN_LUA)]
        public bool DestroyForce(int _sysId, int _id)
        {
            if (!this.CheckType(_sysId, 1))
                return false;

            if (!this.CheckType(_id, 2))
                return false;

            try
            {
                // false is returned both when the action reports false and when it throws.
                return action.DestroyForce(_sysId, _id);
            }
            catch (Exception _err)
            {
                Debug.LogError("Error: " + _err.Message);
            }

            return false;
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.SUPPORT_IN_LUA)]
        public void UpdateForce(int _sysId, int _forceID, LuaTable _fsTable)
        {
            if (!this.CheckType(_sysId, 1))
                return;

            if (!this.CheckType(_forceID, 2))
                return;

            if (!this.CheckType(_fsTable, 3))
                return;

            try
            {
                // Conversion and the update share one try block, so a bad table means the action
                // is never called.
                ForceDrawer.ForceSetting _fs = NewForceSetting(_fsTable);
                action.UpdateForce(_sysId, _forceID, _fs);
            }
            catch (Exception _err)
            {
                Debug.LogError("Error: " + _err.Message);
            }
        }

        /// <summary>
        /// Logs the 1-based parameter position and returns false only when _value is null. For a
        /// value-type T it always returns true, so here it guards only strings and LuaTables.
        /// </summary>
        bool CheckType<T>(T _value, int _index)
        {
            if (_value == null)
            {
                Debug.LogError(new StringBuilder("第").Append(_index).Append("个参数不符合规范！"));
                return false;
            }

            return true;
        }
    }
}
