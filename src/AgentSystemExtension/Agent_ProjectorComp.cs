/*
 * Exposes projector operations as Lua-readable agent functions by forwarding each call to an
 * IProjectorCompAction taken from the Autofac container. Before delegating, each public method
 * except Bind checks its arguments with CheckType, which logs the argument's position and stops
 * the call when a value is null. Apart from Bind, exceptions thrown by the action are caught and
 * logged with Debug.LogError rather than passed back. The caller then sees either -1, from
 * CreateProjector, or no result at all. A projector is identified by an int _id in every call
 * except Bind and CreateProjector.
 */
using IxroTix;
using AgentAttributeInCSharp;
using AgentSystem;
using Autofac;
using System;
using UnityEngine;

namespace AgentSystemExtension
{
    internal class AgentComponent_ProjectorComp : AgentComponentBase
    {
        /// <summary>
        /// Cached action; stays null until the action property is first read.
        /// </summary>
        private IProjectorCompAction _action = null;

        private IProjectorCompAction action
        {
            get
            {
                // Resolution is deferred to first use, so the container only needs the
                // registration by the time a method runs. Later reads reuse the same resolved
                // instance.
                if (_action == null)
                {
                    _action = DependencyInjection.Container.Resolve<IProjectorCompAction>();
                }

                return _action;
            }
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.WHOLELUAREADABLE, FuncNetPro =
            AgentAttributeInCSharp.FUNCNETPRO.CLIENTMASTER)]
        public bool Bind(ulong entityID)
        {
            // Has no argument check or catch, so an exception from the action reaches the Lua
            // caller instead of being logged.
            return action.Bind(entityID);
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.WHOLELUAREADABLE, FuncNetPro =
            AgentAttributeInCSharp.FUNCNETPRO.CLIENTMASTER)]
        public int CreateProjector(ulong _entityID,string _fanguangjingPath,string _toujingPath)
        {
            // Argument indices are 1-based positions in the call. For example, a null _toujingPath
            // logs position 3 and returns -1 without calling the action.
            if (!CheckType<ulong>(_entityID, 1)) return -1;
            if (!CheckType<string>(_fanguangjingPath,2)) return -1;
            if (!CheckType<string>(_toujingPath,3)) return -1;

            try
            {
                // On success the action's own int result is returned unchanged.
                return action.CreateProjector(_entityID, _fanguangjingPath, _toujingPath);
            }
            catch (Exception e)
            {
                Debug.LogError("Error: " + e.Message);
            }

            // Reached only when the action threw, so a thrown error and a rejected argument give
            // the caller the same -1.
            return -1;
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.WHOLELUAREADABLE, FuncNetPro =
            AgentAttributeInCSharp.FUNCNETPRO.CLIENTMASTER)]
        public void SetClipPlane(int _id, float _near = 0.01f, float _far = 0.505f, float _fov = 40)
        {
            // The default near, far and fov values are passed to the action unchanged when the
            // caller omits them.
            if (!CheckType<int>(_id, 1)) return;
            if (!CheckType<float>(_near, 2)) return;
            if (!CheckType<float>(_far, 3)) return;
            if (!CheckType<float>(_fov, 4)) return;

            try
            {
                action.SetClipPlane(_id, _near, _far, _fov);
            }
            catch (Exception e)
            {
                Debug.LogError("Error: " + e.Message);
            }
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.WHOLELUAREADABLE, FuncNetPro =
            AgentAttributeInCSharp.FUNCNETPRO.CLIENTMASTER)]
        public void SetCameraPlane(int _id, float _near = 0.01f, float _far = 0.505f, float _fov = 40)
        {

            // Same checks and defaults as SetClipPlane, but forwarded to the action's
            // SetCameraPlane instead.
            if (!CheckType<int>(_id, 1)) return;
            if (!CheckType<float>(_near, 2)) return;
            if (!CheckType<float>(_far, 3)) return;
            if (!CheckType<float>(_fov, 4)) return;

            try
            {
                action.SetCameraPlane(_id, _near, _far, _fov);
            }
            catch (Exception e)
            {
                Debug.LogError("Error: " + e.Message);
            }
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.WHOLELUAREADABLE, FuncNetPro =
            AgentAttributeInCSharp.FUNCNETPRO.CLIENTMASTER)]
        public void RotChange(int _id, float _r)
        {
            if (!CheckType<int>(_id, 1)) return;
            if (!CheckType<float>(_r, 2)) return;

            try
            {
                action.RotChange(_id, _r);
            }
            catch (Exception e)
            {
                Debug.LogError("Error: " + e.Message);
            }
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.WHOLELUAREADABLE, FuncNetPro =
            AgentAttributeInCSharp.FUNCNETPRO.CLIENTMASTER)]
        public void SetOnOff(int _id,bool _b)
        {
            if (!CheckType<int>(_id, 1)) return;
            if (!CheckType<bool>(_b, 2)) return;

            try
            {
                action.SetOnOff(_id, _b);
            }
            catch (Exception e)
            {
                Debug.LogError("Error: " + e.Message);
            }
        }

        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.WHOLELUAREADABLE, FuncNetPro =
            AgentAttributeInCSharp.FUNCNETPRO.CLIENTMASTER)]
        public void SetProjectorLayer(int _id, string _layer = "ProjectorObj", string _tag = "ProjectorTag")
        {
            if (!CheckType<int>(_id, 1)) return;
            // The layer and tag default to ProjectorObj and ProjectorTag. An explicit null is
            // rejected here rather than replaced with the default.
            if (!CheckType<string>(_layer, 2)) return;
            if (!CheckType<string>(_tag, 3)) return;

            try
            {
                action.SetProjectorLayer(_id,_layer,_tag);
            }
            catch (Exception e)
            {
                Debug.LogError("Error: " + e.Message);
            }
        }


        [AgentAttributeInCSharp.AgentAttriInFunction(LuaAccess = AgentAttributeInCSharp.LUAACCESSTYPE.WHOLELUAREADABLE, FuncNetPro =
            AgentAttributeInCSharp.FUNCNETPRO.CLIENTMASTER)]
        public void SetProjectorRotation(int _id,Vector3 _rot)
        {
            if (!CheckType<int>(_id, 1)) return;
            if (!CheckType<Vector3>(_rot, 2)) return;

            try
            {
                action.SetProjectorRotation(_id, _rot);
            }
            catch (Exception e)
            {
                Debug.LogError("Error: " + e.Message);
            }
        }

        /// <summary>
        /// For value-type arguments (ulong, int, float, bool, Vector3), a null comparison is always
        /// false, so only string arguments can be rejected.
        /// </summary>
        private bool CheckType<T>(T _value, int _index)
        {
            if (_value == null)
            {
                // The message names the failing argument by the 1-based index passed in by the
                // caller.
                Debug.LogError("第" + _index + "个参数不符合规范！");
                return false;
            }

            return true;
        }
    }
}
