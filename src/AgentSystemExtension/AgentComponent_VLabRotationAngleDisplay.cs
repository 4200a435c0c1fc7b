/*
 * Lets Lua scripts place and drive rotation-angle displays through an IRotationAngleDisplayAction
 * that is fetched with GetAction on first use and cached. Create returns an int id, and the
 * visibility and angle setters take that id to address one display.
 */
using ASETool;
using AgentSystem;
using AgentAttributeInCSharp;
using IxroTix;
using UnityEngine;

namespace AgentSystemExtension
{
    class AgentComponent_VLabRotationAngleDisplay : AgentComponentBase
    {
        private IRotationAngleDisplayAction _action=null;
        
        private IRotationAngleDisplayAction action
        {
            get
            {
                if (_action==null)
                {
                    _action = this.GetAction<IRotationAngleDisplayAction>();

                }
                return _action;
            }
        
        }

        /// <summary>
        /// 绑定当前AgentComponent实例上下文
        /// </summary>
        /// <param name="entityID">实体ID</param>
        /// <returns></returns>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ALLOW)]
        public bool Bind(ulong entityID)
        {
            return action.Bind(entityID);
        }

        [AgentAttriInFunction(LuaAccess =LUAACCESSTYPE.ALLOW)]
        public int Create(string parentPath,string ResPath,string imagePath,Quaternion rotation,Vector3 position,Vector3 scale )
        {
            // Arguments are forwarded in declared order, so callers pass rotation before position
            // and scale.
            return action.Create(parentPath, ResPath, imagePath, rotation, position, scale);
        }


        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.ALLOW)]
        public  void SetAngleCanvasActive(int angleID, bool isActive)
        {
            action.SetAngleCanvasActive(angleID, isActive);
        }

        [AgentAttriInFunction(LuaAccess =LUAACCESSTYPE.ALLOW)]
        public void SetAngle(int angleID,float process)
        {
            // process is forwarded unchanged; this class neither clamps nor scales it.
            action.SetAngle(angleID, process);
        }

    }
}
