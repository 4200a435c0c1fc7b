/*
 * Exposes a particle effect set named ParticleJingDian to the agent system, forwarding every call
 * unchanged to a cached IxroTix.IParticleJingDianAction. CreateParticleJingDian returns an int,
 * and every other method apart from Bind takes an int particleID and passes it through. The
 * setters cover playback, particle count, colour, emission shape (box, circle, cone, hemisphere,
 * sphere, mesh and mesh renderer) and the local transform. No checks are made here.
 */
using AgentAttributeInCSharp;
using ASETool;
using NLua;
using UnityEngine;

namespace AgentSystemExtension
{
    class AgentComponent_VLabParticleJingDian : AgentSystem.AgentComponentBase
    {
        IxroTix.IParticleJingDianAction _action = null;
        /// <summary>
        /// Resolved through GetAction on first use and kept once non-null; a null result leads to a
        /// fresh lookup on the next access.
        /// </summary>
        IxroTix.IParticleJingDianAction action
        {
            get
            {
                if (_action == null)
                    _action = ASETool.AgentComponnetBaseExtension.GetAction<IxroTix.IParticleJingDianAction>(this);
                return _action;
            }
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.SIMULATION)]
        public bool Bind(ulong entityID)
        {
            return action.Bind(entityID);
        }

        /// <summary>
        /// Returns the action's int unchanged. The value is never inspected here, so whatever the
        /// action returns reaches the caller as is.
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.SIMULATION)]
        public int CreateParticleJingDian(string path)
        {
            return action.CreateParticleJingDian(path);
        }

        /// <summary>
        /// Returns whatever ChargeEffectController the action gives for the id, without wrapping or
        /// checking it.
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.SIMULATION)]
        public VLabGeneralAbility.ChargeEffectController GetChargeEffectController(int particleID)
        {
            return action.GetChargeEffectController(particleID);
        }

        /// <summary>
        /// Both the particle id and the count go to the action unchanged; their meaning and range
        /// are decided there.
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.SIMULATION)]
        public void Play(int particleID, int count)
        {
            action.Play(particleID, count);
        }

        /// <summary>
        /// Each shape setter forwards its own set of dimensions: three floats for a box, radius and
        /// arc for a circle, angle, radius and length for a cone, and a single radius for a
        /// hemisphere or sphere.
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.SIMULATION)]
        public void SetBoxEffectShape(int particleID, float x, float y, float z)
        {
            action.SetBoxEffectShape(particleID, x, y, z);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.SIMULATION)]
        public void SetCircleEffectShape(int particleID, float radius, float arc)
        {
            action.SetCircleEffectShape(particleID, radius, arc);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.SIMULATION)]
        public void SetConeEffectShape(int particleID, float angle, float radius, float length)
        {
            action.SetConeEffectShape(particleID, angle, radius, length);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.SIMULATION)]
        public void SetHemisphereEffectShape(int particleID, float radius)
        {
            action.SetHemisphereEffectShape(particleID, radius);
        }
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.SIMULATION)]
        public void SetMaxParticles(int particleID, int count)
        {
            action.SetMaxParticles(particleID, count);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.SIMULATION)]
        public void SetColor(int particleID, Color color)
        {
            action.SetColor(particleID, color);
        }

        /// <summary>
        /// The mesh shapes take a path string rather than a mesh object, plus a normal offset, and
        /// both are passed through as given.
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.SIMULATION)]
        public void SetMeshEffectShape(int particleID, string meshPath, float normalOffset)
        {
            action.SetMeshEffectShape(particleID, meshPath, normalOffset);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.SIMULATION)]
        public void SetMeshRendererEffectShape(int particleID, string meshRendererPath, float normalOffset)
        {
            action.SetMeshRendererEffectShape(particleID, meshRendererPath, normalOffset);
        }

        /// <summary>
        /// The three transform setters take separate x, y and z floats instead of a vector and
        /// forward them in that order.
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.SIMULATION)]
        public void SetParticleLoacalPosition(int particleID, float x, float y, float z)
        {
            action.SetParticleLoacalPosition(particleID, x, y, z);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.SIMULATION)]
        public void SetParticleLocalEuler(int particleID, float x, float y, float z)
        {
            action.SetParticleLocalEuler(particleID, x, y, z);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.SIMULATION)]
        public void SetParticleLocalScale(int particleID, float x, float y, float z)
        {
            action.SetParticleLocalScale(particleID, x, y, z);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.SIMULATION)]
        public void SetSphereEffectShape(int particleID, float radius)
        {
            action.SetSphereEffectShape(particleID, radius);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.SIMULATION)]
        public void Stop(int particleID)
        {
            action.Stop(particleID);
        }
    }
}
