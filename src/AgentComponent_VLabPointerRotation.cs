/*
 * Exposes pointer rotation through Lua-accessible methods by forwarding Bind, Init and
 * PointerRotate to an IPointerRotationAction that is fetched on first use. The component keeps no
 * state of its own beyond that cached action, so every return value comes straight from the
 * action.
 */
using ASETool;
using AgentSystem;
using AgentAttributeInCSharp;
using IxroTix;

namespace AgentSystemExtension
{
    class AgentComponent_VLabPointerRotation : AgentComponentBase
    {
        private IPointerRotationAction _action=null;

        private IPointerRotationAction action
        {
            get
            {
                // A null result from GetAction is not treated as found, so the lookup is retried
                // on each access until it yields an action.
                if (_action == null)
                    _action = this.GetAction<IPointerRotationAction>();

                return _action;
            }
        }

        /// <summary>
        /// 绑定当前AgentComponent实例上下文
        /// </summary>
        /// <param name="entityID">实体ID</param>
        /// <returns></returns>
        [AgentAttriInFunction(LuaAccess =LUAACCESSTYPE.ALLOW)]
        public bool Bind(ulong entityID)
        {
            return action.Bind(entityID);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ALLOW)]
        public bool Init(string path,float minAngle,float maxAngle,int rotateAxis,float speed)
        {
            return action.Init(path, minAngle, maxAngle, rotateAxis, speed);

        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ALLOW)]
        public bool PointerRotate(float angle)
        {
            return action.PointerRotate(angle);
        }



      

    }
}
