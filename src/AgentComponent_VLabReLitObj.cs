/*
 * Forwards Lua-accessible relit-object calls to an IReLitObjAction that is fetched lazily and then
 * cached. AddRelitObjComp returns an int, and the setters each take an int _id first. All
 * arguments are handed to the action unchanged.
 */
using System;
using ASETool;
using AgentSystem;
using AgentAttributeInCSharp;
using IxroTix;
namespace AgentSystemExtension
{
    class AgentComponent_VLabReLitObj : AgentComponentBase
    {
        private IReLitObjAction _action = null;
        private IReLitObjAction action
        {
            get
            {
                // If GetAction returns null, _action stays null and the next access asks again.
                if (_action == null)
                    _action = this.GetAction<IReLitObjAction>();
                return _action;
            }
        }

        /// <summary>
        /// _relitObjType defaults to 0 when a C# caller omits it.
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ALLOW)]
        public int AddRelitObjComp(UInt64 _entityId, string _compPath, float _reflectPercent, float _refractPercent, int _mediumType, int _relitObjType = 0)
        {
            return action.AddRelitObjComp(_entityId, _compPath, _reflectPercent, _refractPercent, _mediumType, _relitObjType);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ALLOW)]
        public bool SetAngle(int _id, float _angle)
        {
            return action.SetAngle(_id, _angle);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ALLOW)]
        public void SetListenReflectState(int _id, bool state)
        {
            action.SetListenReflectState(_id, state);
        }
        /// <summary>
        /// Reflection takes both inside and outer attenuation values, while refraction below takes
        /// only an inside value.
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ALLOW)]
        public void SetReflectAttenuation(int _id, float inside, float outer)
        {
            action.SetReflectAttenuation(_id, inside, outer);
        }
        /// <summary>
        /// Like the other void setters, this gives the caller no sign of whether the action
        /// accepted the _id.
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ALLOW)]
        public void SetRefractAttenuation(int _id, float inside)
        {
            action.SetRefractAttenuation(_id, inside);
        }

        /// <summary>
        /// 绑定当前AgentComponent实例上下文
        /// </summary>
        /// <param name="entityID">实体ID</param>
        /// <returns></returns>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ALLOW)]
        public bool Bind(UInt64 entityID)
        {
            return action.Bind(entityID);
        }
    }
}
