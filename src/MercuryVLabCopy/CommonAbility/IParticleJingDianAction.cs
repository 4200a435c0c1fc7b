/*
 * Declares an ISRBindEntity contract where CreateParticleJingDian takes a path and returns an int,
 * and every other member takes an int particleID. Besides play, stop, max particles and color, it
 * has one setter per effect shape: box, sphere, hemisphere, cone, mesh, mesh renderer and circle.
 * Local position, Euler angles and scale are passed as separate x, y and z floats.
 */
using ASETool;
using UnityEngine;
using VLabGeneralAbility;

namespace IxroTix
{
    public interface IParticleJingDianAction:ISRBindEntity
    {
        int CreateParticleJingDian(string path);

        /// <summary>
        /// Hands back a ChargeEffectController object itself rather than another id.
        /// </summary>
        ChargeEffectController GetChargeEffectController(int particleID);

        /// <summary>
        /// Play takes a count as well as the id.
        /// </summary>
        void Play(int particleID, int count);

        void Stop(int particleID);

        void SetMaxParticles(int particleID, int count);

        void SetColor(int particleID, Color color);

        void SetBoxEffectShape(int particleID, float x, float y, float z);
        
        void SetSphereEffectShape(int particleID, float radius);

        void SetHemisphereEffectShape(int particleID, float radius);
        
        /// <summary>
        /// 角度为float，半径为float，高度为float
        /// </summary>
        /// <param name="particleID"></param>
        /// <param name="angle"></param>
        /// <param name="radius"></param>
        /// <param name="length"></param>
        void SetConeEffectShape(int particleID, float angle, float radius, float length);

        /// <summary>
        /// The mesh and mesh-renderer shapes both take a string path and a float normalOffset.
        /// </summary>
        void SetMeshEffectShape(int particleID, string meshPath, float normalOffset);
        
        void SetMeshRendererEffectShape(int particleID, string meshRendererPath, float normalOffset);
        
        void SetCircleEffectShape(int particleID, float radius, float arc);

        void SetParticleLoacalPosition(int particleID, float x, float y, float z);
        
        void SetParticleLocalEuler(int particleID, float x, float y, float z);
        
        void SetParticleLocalScale(int particleID, float x, float y, float z);
    }
}
