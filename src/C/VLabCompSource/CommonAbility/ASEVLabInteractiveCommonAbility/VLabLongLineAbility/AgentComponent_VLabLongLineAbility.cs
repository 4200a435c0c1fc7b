/*
 * Lets scripts drive a long-line ability by forwarding each call straight to an
 * ILongLineAbilityAction, which is looked up once through the action property and kept in _action.
 * No method checks its arguments or catches exceptions, so null strings, unknown ids and errors
 * from the action go back to the caller unchanged. Init returns the action's Int32 result. The
 * other calls after Bind address a line by an int id, and most of them also take an int position.
 */
using System;
using AgentAttributeInCSharp;
using IxroTix;
using ASETool;
using UnityEngine;
using Object = System.Object;
using AgentSystem;

namespace AgentSystemExtension
{
    internal class AgentComponent_VLabLongLineAbility : AgentComponentBase
    {
        /// <summary>
        /// Fetched through GetAction on first use and cached; a null result is looked up again on
        /// the next access.
        /// </summary>
        private ILongLineAbilityAction action
        {
            get
            {
                if (_action == null)
                {
                    _action = this.GetAction<ILongLineAbilityAction>();
                }
                return _action;
            }
        }


        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.读写, FuncNetPro = FUNCNETPRO.单机)]
        public bool Bind(ulong entityID)
        {
            return action.Bind(entityID);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.读写, FuncNetPro = FUNCNETPRO.单机)]
        public Int32 Init(string path,string lineDict, int lineShock)
        {
            return action.Init(path, lineDict,lineShock);
        }

        /// <summary>
        /// The optional arguments default to moveMode false, speed 0.12 and isReduct false.
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.读写, FuncNetPro = FUNCNETPRO.单机)]
        public void SetHandOfLineShock(int id, int position,float zhenFu,int handDict, bool moveMode = false,float speed = 0.12f,bool isReduct = false)
        {
            action.SetHandOfLineShock(id, position, zhenFu, handDict, moveMode, speed, isReduct);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.读写, FuncNetPro = FUNCNETPRO.单机)]
        public void RemoveHandOfLineShock(int id, int position)
        {
            action.RemoveHandOfLineShock(id, position);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.读写, FuncNetPro = FUNCNETPRO.单机)]
        public void SetLineZhenFu(int id,int position,float zhenFu)
        {
            action.SetLineZhenFu(id, position, zhenFu);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.读写, FuncNetPro = FUNCNETPRO.单机)]
        public void StartZhenDong(int id)
        {
            action.StartZhenDong(id);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.读写, FuncNetPro = FUNCNETPRO.单机)]
        public void StopZhenDong(int id)
        {
            action.StopZhenDong(id);
        }
        /// <summary>
        /// Vector3 is a struct, so the caller receives a copy and changing it does not move
        /// anything in the action.
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.读写, FuncNetPro = FUNCNETPRO.单机)]
        public Vector3 GetHandofPosition(int id,int position)
        {
            return action.GetHandofPosition(id, position);
        }
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.读写, FuncNetPro = FUNCNETPRO.单机)]
        public Vector3 GetHandofDiection(int id, int position)
        {
            return action.GetHandofDiection(id, position);
        }
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.读写, FuncNetPro = FUNCNETPRO.单机)]
        public Vector3 GetAnyPosition(int id)
        {
            return action.GetAnyPosition(id);
        }
        /// <summary>
        /// value goes to the action unchanged; no clamping or range check happens here.
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.读写, FuncNetPro = FUNCNETPRO.单机)]
        public void SetAnyPosition(int id ,float value)
        {
            action.SetAnyPosition(id, value);
        }

        private ILongLineAbilityAction _action = null;
    }
}
