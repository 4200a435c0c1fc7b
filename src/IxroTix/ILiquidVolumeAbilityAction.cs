/*
 * Declares a handle-based control surface for liquid volumes. Create takes a path and returns an
 * int, and every other member takes an int id as its first argument and writes, or in one case
 * reads, a single setting of the volume that id names. The interface also inherits ISRBindEntity,
 * so implementers must satisfy that contract as well. Callers are expected to keep the id from
 * Create and pass it to the setters; the interface itself holds no shared state.
 */
using ASETool;
using UnityEngine;

namespace IxroTix
{
    public interface ILiquidVolumeAbilityAction : ISRBindEntity
    {
        /// <summary>
        /// The returned int is the same kind of value every later member expects as id, so Create
        /// comes first in a call sequence.
        /// </summary>
        int Create(string path);
        /// <summary>
        /// Topology and detail take int values, unlike the float setters below.
        /// </summary>
        void Settopology(int id, int value);
        void Setdetail(int id, int value);
        void Setalpha(int id, float value);
        void Setlevel(int id, float value);
        void SetliquidColor1(int id, Color value);
        void SetliquidScale1(int id, float value);
        void SetliquidColor2(int id, Color value);
        void SetliquidScale2(int id, float value);
        void SetemissionColor(int id, Color value);
        void SetditherShadows(int id, bool value);
        void Setmurkiness(int id, float value);
        void Setturbulence1(int id, float value);
        void Setturbulence2(int id, float value);
        void Setspeed(int id, float value);
        void SetfoamColor(int id, Color value);
        void SetfoamScale(int id, float value);
        void SetfoamThickness(int id, float value);
        void SetfoamDensity(int id, float value);
        void SetfoamWeight(int id, float value);
        void SetfoamTurbulence(int id, float value);
        /// <summary>
        /// This is the only getter here; every other per-volume setting is write-only through this
        /// interface, so callers must track values themselves.
        /// </summary>
        float GetfoamTurbulence(int id);
        void SetfoamVisibleFromBottom(int id, bool value);
        void SetsmokeEnabled(int id, bool value);
        void SetemissionBrightness(int id, float value);
        void SetdeepObscurance(int id, float value);
        void SetsparklingAmount(int id, float value);
        void SetsparklingIntensity(int id, float value);
        void SetignoreGravity(int id, bool value);
        /// <summary>
        /// Takes a Vector3, so the extents can be scaled per axis rather than by one factor.
        /// </summary>
        void SetextentsScale(int id, Vector3 value);
        void Setfrecuency(int id, float value);
        void SetsmokeColor(int id, Color value);
        void SetsmokeScale(int id, float value);
        void SetsmokeBaseObscurance(int id, float value);
        void SetsmokeSpeed(int id, float value);
        void SetupperLimit(int id, float value);
        void SetflaskTint(int id, Color value);
        void SetflaskThickness(int id, float value);
        void SetflaskGlossinessExternal(int id, float value);
        void SetflaskGlossinessInternal(int id, float value);
        void SetscatteringEnabled(int id, bool value);
        void SetscatteringPower(int id, int value);
        void SetscatteringAmount(int id, float value);
        void SetrefractionBlur(int id, bool value);
        void SetblurIntensity(int id, float value);
        /// <summary>
        /// The liquid, foam and smoke ray-step counts are ints and are set one by one.
        /// </summary>
        void SetliquidRaySteps(int id, int value);
        void SetfoamRaySteps(int id, int value);
        void SetsmokeRaySteps(int id, int value);
        void SetbumpDistortionScale(int id, float value);
        /// <summary>
        /// The bump-distortion offset, texture scale and texture offset take Vector2 values, one
        /// component per texture axis.
        /// </summary>
        void SetbumpDistortionOffset(int id, Vector2 value);
        void SettextureScale(int id, Vector2 value);
        void SettextureOffset(int id, Vector2 value);
        void SetdistortionAmount(int id, float value);
        void SetdepthAware(int id, bool value);
        void SetdepthAwareCustomPass(int id, bool value);
        void SetdoubleSidedBias(int id, float value);
        void SetrotationLevelBias(int id, float value);
        void SetreactToForces(int id, bool value);
        void SettextureAlpha(int id, float value);
        void SetnoiseVariation(int id, int value);
        void SetallowViewFromInside(int id, bool value);
        void SetdebugSpillPoint(int id, bool value);
        /// <summary>
        /// Render queue is an int, as the engine's render queue ordering uses whole numbers.
        /// </summary>
        void SetrenderQueue(int id, int value);
        void SetphysicsMass(int id, float value);
        void SetphysicsAngularDamp(int id, float value);
        /// <summary>
        /// Switches the volume on or off by id, separate from the other setters.
        /// </summary>
        void SetEnabled(int id, bool IsAction);
    }
}
