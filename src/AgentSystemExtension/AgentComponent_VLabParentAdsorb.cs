/*
 * Drives parent-child adsorb behaviour for an agent by forwarding calls to a cached
 * IxroTix.IParentAdsorbAction. The three Init variants differ only in the ADSORBTPYE they pass and
 * in whether a radius and detect tag are supplied. Each of them first converts a Lua table into a
 * string-to-int dictionary. Load adapts a single child to the action's list-based signature.
 * AddActionListener turns a positional List<object> event into a typed call on a Lua function,
 * with the owner's insTable as the first argument.
 */
using AgentAttributeInCSharp;
using System;
using System.Collections.Generic;
using UnityEngine;
using ASETool;
using VLabGeneralAbility.Adsorb;
using NLua;

namespace AgentSystemExtension
{
    class AgentComponent_VLabParentAdsorb : AgentSystem.AgentComponentBase
    {
        IxroTix.IParentAdsorbAction _action = null;
        /// <summary>
        /// Caches the first non-null action returned by GetAction; while it returns null, the
        /// lookup is retried on every access.
        /// </summary>
        IxroTix.IParentAdsorbAction action
        {
            get
            {
                if (_action == null)
                    _action = ASETool.AgentComponnetBaseExtension.GetAction<IxroTix.IParentAdsorbAction>(this);
                return _action;
            }
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.SIMULATION)]
        public bool Bind(ulong entityID)
        {
            return action.Bind(entityID);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.SIMULATION)]
        public bool Create(ulong _entityId, string _path, string _typeName)
        {
            return action.Create(_entityId, _path, _typeName);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.SIMULATION)]
        public void InitViewAdsorb(string _path, LuaTable _cncLt)
        {
            // The Lua table is converted into a Dictionary<String, int> so the action receives
            // plain C# types.
            Dictionary<String, int> _cncDc = LuaConvert.LuaTable2Dictionary<String, int>(_cncLt);
            // View adsorb has no radius or tag, so -1 and an empty string are passed in their
            // place. These are the same values InitDistAdsorb uses as its defaults.
            action.Init(_path, ADSORBTPYE.VIEW, _cncDc, -1, "");

        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.SIMULATION)]
        public void InitDistAdsorb(string _path, LuaTable _cncLt, float _radius = -1, string _detetcTag = "")
        {
            Dictionary<String, int> _cncDc = LuaConvert.LuaTable2Dictionary<String, int>(_cncLt);
            action.Init(_path, ADSORBTPYE.DIST, _cncDc, _radius, _detetcTag);
        }
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.SIMULATION)]

        public void InitSurfaceAdsorb(string _path, LuaTable _cncLt)
        {
            Dictionary<String, int> _cncDc = LuaConvert.LuaTable2Dictionary<String, int>(_cncLt);
            action.Init(_path, ADSORBTPYE.SURFACE, _cncDc, -1, "");
        }


        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.SIMULATION)]
        public void ChangeChildSettings(string _path, int _type, LuaTable _cncLt)
        {
            Dictionary<String, int> _cncDc = LuaConvert.LuaTable2Dictionary<String, int>(_cncLt);
            action.ChangeChildSettings(_path, _type, _cncDc);
        }



        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.SIMULATION)]
        public void SetCanAdsorb(string _path, bool _can)
        {
            action.SetCanAdsorb(_path, _can);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.SIMULATION)]
        public bool IsAdsorbRelation(string _path,
                                    ulong _entityID_1, string _path_1,
                                    ulong _entityID_2, string _path_2)
        {
            return action.IsAdsorbRelation(_path,
                                    _entityID_1, _path_1,
                                    _entityID_2, _path_2);
        }


        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.SIMULATION)]
        public void WillDestroy(string _path)
        {
            action.WillDestroy(_path);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.SIMULATION)]
        public void Load(string _path, ulong childId, string childPath, string _adsorbType = "VIEW")
        {
            // Only one child is handled per call. It is wrapped into one-element id and path lists
            // kept in matching order, and the adsorb type defaults to VIEW.
            List<ulong> childIdList = new List<ulong>();
            List<string> childPathList = new List<string>();
            childIdList.Add(childId);
            childPathList.Add(childPath);
            action.Load(_path, childIdList, childPathList, _adsorbType);
        }



        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.SIMULATION)]
        public void AddActionListener(string _path, int _type, LuaFunction _action)
        {
            action.AddActionListener(_path, _type, (List<object> _list) =>
            {
                // A null Lua function makes the callback return without reading the list.
                if (_action == null)
                    return;
                // Defaults stand in for any entry that is missing or of the wrong type: 0 and an
                // empty path for each endpoint, VIEW for the type, false for the adsorb flag and
                // empty for the compare id.
                ulong srcEntityID = 0;
                ulong dstEntityID = 0;
                string srcPath = string.Empty;
                string dstPath = string.Empty;
                string _adsorbType = "VIEW";
                string _compareAdsorbId = "";
                bool _isAdsorb = false;
                // Entries are read by position: 0 is the source AdsorbObj, 1 the destination
                // AdsorbObj, 2 the type string, 3 the adsorb flag and 4 the compare id. For a list
                // holding just two AdsorbObj entries, the Lua side gets both endpoints plus VIEW,
                // false and an empty compare id.
                if (_list.Count >= 1 && _list[0] is AdsorbObj)
                {
                    AdsorbObj aSrc = (AdsorbObj)_list[0];
                    srcEntityID = aSrc.EntityID;
                    srcPath = aSrc.Path;
                }
                if (_list.Count >= 2 && _list[1] is AdsorbObj)
                {
                    AdsorbObj aDst = (AdsorbObj)_list[1];
                    dstEntityID = aDst.EntityID;
                    dstPath = aDst.Path;
                }
                if (_list.Count >= 3 && _list[2] is string)
                {
                    _adsorbType = _list[2] as String;
                }
                if (_list.Count >= 4 && _list[3] is bool)
                {
                    _isAdsorb = (bool)_list[3];
                }
                if (_list.Count >= 5 && _list[4] is string)
                {
                    _compareAdsorbId = _list[4] as string;
                }
                // Arguments reach the Lua function in a fixed order with the owner's insTable
                // first, so Lua handlers must declare their parameters in this same order.
                _action.Call(Owner.insTable, srcEntityID, srcPath, dstEntityID, dstPath, _adsorbType, _isAdsorb, _compareAdsorbId);
            });
        }
    }
}
