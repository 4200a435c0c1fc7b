/*
 * Exposes a set of microscope controls on an agent component by forwarding each call to an
 * IxroTix.IMicroscopeCtrlAction that is fetched once and cached. Every public method carries the
 * AgentAttriInFunction marker with LuaAccess set to SIMULATION. Each one only passes its arguments
 * through, except AdjustViewOffect, which first packs four floats into a Vector4.
 */
using AgentAttributeInCSharp;
using UnityEngine;

namespace AgentSystemExtension
{
    class AgentComponent_VLabMicroscopeCtrl : AgentSystem.AgentComponentBase
    {
        IxroTix.IMicroscopeCtrlAction _action = null;
        /// <summary>
        /// Lazily resolves the action from this component through GetAction and keeps it. A null
        /// result is not cached, so the lookup repeats on each access until one succeeds.
        /// </summary>
        IxroTix.IMicroscopeCtrlAction action
        {
            get
            {
                if (_action == null)
                    _action = ASETool.AgentComponnetBaseExtension.GetAction<IxroTix.IMicroscopeCtrlAction>(this);
                return _action;
            }
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.SIMULATION)]
        public bool Bind(ulong entityID)
        {
            return action.Bind(entityID);
        }

        /// <summary>
        /// Returns the action's int result unchanged. The remaining methods take an int id and
        /// forward it as is, without checking it.
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.SIMULATION)]
        public int InitMicroscope(string path)
        {
            return action.InitMicroscope(path);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.SIMULATION)]
        public void RemoveMicroscopeEffect(int id)
        {
            action.RemoveMicroscopeEffect(id);
        }
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.SIMULATION)]
        public void SetMicroscopeEffect(int id, string subpath)
        {
            action.SetMicroscopeEffect(id, subpath);
        }
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.SIMULATION)]
        public void AdjustBlurSize(int id,int valus) 
        {
            action.AdjustBlurSize(id,valus);
        }
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.SIMULATION)]

        public void AdjustBrightness(int id,Color bgColor,Color cellColor)
        {
            action.AdjustBrightness(id,bgColor,cellColor);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.SIMULATION)]
        public void AdjustLocusMode(int id,int mode)
        {
            action.AdjustLocusMode(id,mode);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.SIMULATION)]
        public void AdjustLocusTime(int id,float time)
        {
            action.AdjustLocusTime(id,time);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.SIMULATION)]
        public void AdjustMicroscopeMultiple(int id,float multiple)
        {
            action.AdjustMicroscopeMultiple(id,multiple);
        }
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.SIMULATION)]
        public void AdjustViewOffect(int id,float x,float y,float z,float w)
        {
            // Components keep their call order, so AdjustViewOffect(id, 1, 2, 3, 4) hands the
            // action a Vector4 of (1, 2, 3, 4).
            Vector4 xyzw = new Vector4(x, y, z, w);
            action.AdjustViewOffect(id, xyzw);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.SIMULATION)]
        public void AdjustLocusSwitch(int id, bool open)
        {
            action.AdjustLocusSwitch(id,open);
        }


    }
}
