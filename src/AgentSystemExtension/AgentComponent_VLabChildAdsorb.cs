/****************************************************
    文件：AgentComponent_VLabChildAdsorb.cs
    日期：2022/8/11 12:6:58
	功能：吸附的lua组件
*****************************************************/
using System.Collections.Generic;
using AgentAttributeInCSharp;
using AgentSystem;
using IxroTix;
using NLua;
using UnityEngine;
using VLabGeneralAbility.Adsorb;
using ASETool;
using System;

namespace AgentSystemExtension
{
    /// <summary>
    /// Exposes the child-adsorb feature to Lua. Every public method carries the attribute that
    /// opens it to Lua and forwards to an IChildAdsorbAction, which is fetched lazily through
    /// GetAction and then cached. Before forwarding, Lua tables are turned into a string array or a
    /// string-to-int dictionary. AddActionListener wraps a Lua function in a C# delegate that
    /// unpacks each event list into plain arguments. The three Init* methods reach different
    /// overloads of action.Init, chosen by their parameter types. Only ChildDetecting and
    /// SetDetectFrequency catch exceptions; the other methods let them reach the Lua caller.
    /// </summary>
    class AgentComponent_VLabChildAdsorb : AgentComponentBase
    {
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.ALL_FUNCS, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.INVALID)]
        public bool Bind(ulong entityID)
        {
            return action.Bind(entityID);
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.ALL_FUNCS, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.INVALID)]
        public bool Create(ulong _entityId, string _path, string _typeName)
        {
            return action.Create(_entityId, _path, _typeName);
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.ALL_FUNCS, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.INVALID)]
        public void ChildDetecting(string _path,bool _b)
        {
            // Any exception from the action is caught and only e.Message is logged, so the Lua
            // caller sees a normal return.
            try
            {
                action.ChildDetecting(_path, _b);
            }
            catch (Exception e)
            {
                Debug.LogError("Error: " + e.Message);
            }
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.ALL_FUNCS, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.INVALID)]
        public void SetDetectFrequency(string _path, float _b)
        {
            // Same guard as ChildDetecting: a failure is logged by its message and the call
            // returns normally.
            try
            {
                action.SetDetectFrequency(_path, _b);
            }
            catch (Exception e)
            {
                Debug.LogError("Error: " + e.Message);
            }
        }

        /// <summary>
        /// Trailing parameters have defaults: detect tag "", mode 0, effect 0, _df 0.5 and _needCUS
        /// true.
        /// </summary>
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.ALL_FUNCS, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.INVALID)]
        public void InitViewAdsorb(string _path, LuaTable _parents, string _detetcTag = "", int _detectMode = 0, int _effect = 0, float _df = 0.5f, bool _needCUS = true)
        {
            // The Lua list of parent paths is converted to string[] because action.Init takes an
            // array, not a LuaTable.
            string[] arry = LuaConvert.LuaTable2Array<string>(_parents);
            // The argument types (string, string[], string, int, int, float, bool) select the view
            // overload of Init, so reordering them could bind another overload or fail to compile.
            action.Init(_path, arry, _detetcTag, _detectMode, _effect, _df, _needCUS);
        }

        /// <summary>
        /// _euler defaults to a zero vector, since new Vector3() is the only form a struct default
        /// parameter can take here.
        /// </summary>
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.ALL_FUNCS, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.INVALID)]
        public void SetBoxColliderDetectParams(string _path, Vector3 _centerOffest, Vector3 _halfExtents, float _maxDistance, int _maxLayer, Vector3 _euler = new Vector3())
        {
            action.SetBoxColliderDetectParams(_path, _centerOffest, _halfExtents, _maxDistance, _maxLayer, _euler);
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.ALL_FUNCS, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.INVALID)]
        public void SetSphereColliderDetectParams(string _path, float _radius, Vector3 _centeroffset, float _maxDistance, int _maxLayer)
        {
            action.SetSphereColliderDetectParams(_path, _radius, _centeroffset, _maxDistance, _maxLayer);
        }


        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.ALL_FUNCS, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.INVALID)]
        public void InitDistAdsorb(string _path, LuaTable _parents, Vector3 _centerOffset, float _adsorb3DDistance, string _detetcTag = "", int _effect = 0, bool _ncus = true)
        {
            string[] arry = LuaConvert.LuaTable2Array<string>(_parents);
            // Distance overload of Init: parent paths again become a string[], followed by a
            // centre offset and a distance in place of the view overload's detect mode and
            // frequency.
            action.Init(_path, arry, _centerOffset, _adsorb3DDistance, _detetcTag, _effect, _ncus);
        }


        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.ALL_FUNCS, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.INVALID)]
        public bool SetPriority(string _path,LuaTable priorities)
        {
            // The Lua table is converted to a string-to-int dictionary before forwarding, and the
            // action's bool result goes straight back to Lua.
            Dictionary<string, int> dictionary = LuaConvert.LuaTable2Dictionary<string, int>(priorities);
            return action.SetPriority(_path, dictionary);
        }


        /// <summary>
        /// Trailing defaults: effect 0, _df 0.5, both distances 0, max angle 360, min angle 0, tag
        /// empty.
        /// </summary>
        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.ALL_FUNCS, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.INVALID)]
        public void InitSurfaceAdsorb(string _path, LuaTable _parents, int _effect = 0, float _df = 0.5f, float _max_dist = 0, float _min_dist = 0,
            float _max_Angle = 360, float _min_angle = 0, string _adsorbTag = "")
        {
            string[] arry = LuaConvert.LuaTable2Array<string>(_parents);
            // Surface overload of Init; after the array it takes an int first, which separates it
            // from the other two overloads.
            action.Init(_path, arry, _effect, _df, _max_dist, _min_dist, _max_Angle, _min_angle, _adsorbTag);
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.ALL_FUNCS, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.INVALID)]
        public void SetGHostMat(string _path, int index)
        {
            action.SetGHostMat(_path, index);
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.ALL_FUNCS, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.INVALID)]
        public void SetGHostPath(string _path, string hostpath)
        {
            action.SetGHostPath(_path, hostpath);
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.ALL_FUNCS, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.INVALID)]
        public void RemoveAdsorption(string _path)
        {
            action.RemoveAdsorption(_path);
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.ALL_FUNCS, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.INVALID)]
        public bool IsAdsorbRelation(string _path,
            UInt64 _entityID_1, string _path_1,
            UInt64 _entityID_2, string _path_2)
        {
            return action.IsAdsorbRelation(_path, _entityID_1, _path_1, _entityID_2, _path_2);
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.ALL_FUNCS, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.INVALID)]
        public void WillDestroy(string _path)
        {
            action.WillDestroy(_path);
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.ALL_FUNCS, FuncNetPro = AgentAttributeInCSharp.FUNCNETPRO.INVALID)]
        public void AddActionListener(string _path, int _type, LuaFunction _action)
        {
            // Adapts the action's List<object> event payload into a Lua call; the delegate, not
            // the Lua function, is what gets registered.
            Action<List<object>> listenerAction = (_list) =>
            {
                // Here _action is the LuaFunction parameter, which hides the cached field of the
                // same name; a null function turns every event into a no-op.
                if (_action == null)
                    return;

                //0:Entity 1:replaced 2:type 3:isSuccessful 4:action
                ulong entityID1 = 0;
                // These defaults stand in for any slot that is missing or of the wrong type, so
                // Lua always receives all seven values.
                ulong entityID2 = 0;
                string path1 = string.Empty;
                string path2 = string.Empty;
                string type = "VIEW";
                // This local names the event's action string only inside the lambda; the listener
                // is still registered through the action property below.
                string action = "";
                bool isSuccessful = false;

                // Each slot is checked for both length and type, so a short or mixed list is read
                // as far as it goes. For example, a list of two AdsorbObj gives both ids and
                // paths, type "VIEW", isSuccessful false and action "".
                if (_list.Count>= 1 && _list[0] is AdsorbObj)
                {
                    entityID1 = (_list[0]as AdsorbObj).EntityID;
                    path1 = (_list[0]as AdsorbObj).Path;
                }


                if (_list.Count>= 2 && _list[1] is AdsorbObj)
                {
                    entityID2 = (_list[1]as AdsorbObj).EntityID;
                    path2 = (_list[1]as AdsorbObj).Path;
                }

                if (_list.Count >= 3 && _list[2] is string)
                {
                    type = _list[2] as string;
                }

                if (_list.Count >= 4 && _list[3] is bool)
                {
                    isSuccessful = (bool)_list[3];
                }

                if (_list.Count >= 5 && _list[4] is string)
                {
                    action = _list[4] as string;
                }

                // The owner's insTable is passed as the first argument, ahead of the seven
                // unpacked values in fixed order.
                _action.Call(Owner.insTable, entityID1, path1, entityID2, path2, type, isSuccessful, action);
            };

            action.AddActionListener(_path, _type, listenerAction);
        }

        /// <summary>
        /// Cached action. In methods that take a LuaFunction parameter named _action, that
        /// parameter hides this field.
        /// </summary>
        private IChildAdsorbAction _action = null;

        private IChildAdsorbAction action
        {
            get
            {// 面向接口编程，避免太直接依赖于具体实现
                // The lookup runs on first use and is repeated on each access while GetAction
                // returns null; once it is non-null, the same instance serves every later call.
                if (_action == null)
                {
                    _action = this.GetAction<IChildAdsorbAction>();
                }
                return _action;
            }
        }

    }
}
