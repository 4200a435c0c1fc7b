/*
 * Forwards calls marked for Lua access to a lazily fetched IElectricLineCtrlAction, adapting Lua
 * inputs on the way. The create methods return an int from the action, and the other methods
 * address a line set by an int electId. Lua tables are filtered into typed lists that keep only
 * Vector3 or string entries. Lua functions are wrapped as Action<object> callbacks that receive
 * the owner's insTable before the event data.
 */
using System;
using System.Collections.Generic;
using AgentSystem;
using AgentAttributeInCSharp;
using UnityEngine;
using NLua;
using ASETool;

namespace AgentSystemExtension
{
    class AgentComponent_VLabElectricLineCtrl : AgentComponentBase
    {
        private SRVLLogicAction.IElectricLineCtrlAction _action;
        /// <summary>
        /// The first non-null GetAction result is cached; a null result is not stored, so the
        /// lookup runs again on the next access.
        /// </summary>
        private SRVLLogicAction.IElectricLineCtrlAction action
        {
            get
            {
                if(_action == null)
                    _action = this.GetAction<SRVLLogicAction.IElectricLineCtrlAction>();
                return _action;
            }
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.Write)]
        public bool Bind(ulong entityID)
        {
            return action.Bind(entityID);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.Write)]
        public int CreateElectric(string path, float lineWidth, float arrowWidth)
        {
            return action.CreateElectric(path, lineWidth, arrowWidth);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.Write)]
        public int CreateMagnetic(string path, float lineWidth, float arrowWidth)
        {
            return action.CreateMagnetic(path, lineWidth, arrowWidth);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.Write)]
        public void InitTouPiXie(int electId, string path01, string path02)
        {
            action.InitTouPiXie(electId, path01, path02);
        }

        /// <summary>
        /// In this table overload, string values are collected into a list and all other entries
        /// are dropped, so an empty or all-non-string table passes an empty list.
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.Write)]
        public void InitTouPiXie(int electId, LuaTable table)
        {
            List<string> path = new List<string>();
            foreach (var item in table.Values)
            {
                if(item is string && item != null)
                {
                    path.Add((string)item);
                }
            }
            action.InitTouPiXie(electId, path);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.Write)]
        public void Stop(int electId)
        {
            action.Stop(electId);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.Write)]
        public void DrawElectrofield(int electId, LuaTable table, int maxPoints = 30, float stepDistance = 0.01f)
        {
            List<Vector3> points = new List<Vector3>();
            foreach (var item in table.Values)
            {
                if (item is Vector3 && item != null)
                {
                    points.Add((Vector3)item);
                }
            }
            action.DrawElectrofield(electId, points, maxPoints, stepDistance);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.Write)]
        public void DrawMagneticfield(int electId, LuaTable table, int maxPoints = 30, float stepDistance = 0.01f)
        {
            List<Vector3> points = new List<Vector3>();
            foreach (var item in table.Values)
            {
                if (item is Vector3 && item != null)
                {
                    points.Add((Vector3)item);
                }
            }
            action.DrawMagneticfield(electId, points, maxPoints, stepDistance);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.Write)]
        public void DrawElectroTouFaXie(int electId, LuaTable table, int maxPoints, float stepDistance)
        {
            List<Vector3> points = new List<Vector3>();
            foreach (var item in table.Values)
            {
                if (item is Vector3 && item != null)
                {
                    points.Add((Vector3)item);
                }
            }
            action.DrawElectroTouFaXie(electId, points, maxPoints, stepDistance);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.Write)]
        public void SetDistance(int electId, float dis)
        {
            action.SetDistance(electId, dis);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.Write)]
        public void Hide(int electId, int mode = 0)
        {
            action.Hide(electId, mode);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.Write)]
        public void Show(int electId, int mode = 0)
        {
            action.Show(electId, mode);
        }


        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.Write)]
        public void SetOnXSDCXChange(int electId, LuaFunction callback)
        {
            // The wrapper calls the Lua function with the owner's insTable first and the event
            // data second; a null callback makes the wrapper do nothing rather than throw.
            Action<object> onChange = delegate (object data)
            {
                callback?.Call(this.Owner.insTable, data);
            };

            this.action.SetOnXSDCXChange(electId, onChange);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.Write)]
        public void SetOnXSCGXChange(int electId, LuaFunction callback)
        {
            // Same wrapping as SetOnXSDCXChange, registered for the other change event.
            Action<object> onChange = delegate (object data)
            {
                callback?.Call(this.Owner.insTable, data);
            };

            this.action.SetOnXSCGXChange(electId, onChange);
        }
    }
}
