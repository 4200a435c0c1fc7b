/*
 * Wraps a liquid volume action found through GetAction and forwards script-facing calls to it,
 * mostly one method per property. Every public method carries AgentAttriInFunction with
 * LUAACCESSTYPE.READWRITE and only passes its arguments to the cached action through the liq
 * property. No state is kept here beyond that one reference. Bind and Create return the action's
 * results unchanged, and each setter forwards an int id plus one value. SetLiquid is the one
 * composite call: it sets a caller-chosen topology and two colors, then a fixed set of look values
 * in one pass.
 */
using System;
using AgentSystem;
using AgentAttributeInCSharp;
using ASETool;
using IxroTix;

namespace AgentSystemExtension
{
    public class AgentComponent_VLabactionuidVolumeAbility : AgentComponentBase
    {
        /// <summary>
        /// Cache for the action. It stays null until liq is first read, and liq is the only place
        /// that assigns it.
        /// </summary>
        private ILiquidVolumeAbilityAction _action = null;
        /// <summary>
        /// Lazy lookup: the first read calls GetAction&lt;ILiquidVolumeAbilityAction&gt;() and
        /// stores the result, and later reads reuse it. If the lookup yields null, nothing is
        /// effectively cached and the next read looks it up again, so the action can still be found
        /// on a later call. Every method below goes through this property rather than reading
        /// _action directly.
        /// </summary>
        private ILiquidVolumeAbilityAction liq { get { if (_action == null) { _action = this.GetAction<ILiquidVolumeAbilityAction>(); } return _action; } }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READWRITE)]
        public bool Bind(UInt64 entityID) { return liq.Bind(entityID); }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READWRITE)]
        public Int32 Create(string path) { return liq.Create(path); }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READWRITE)]
        public void SetLiquid( int id,int topology,UnityEngine.Color color1, UnityEngine.Color color2)
        {
            // Topology is applied first, and it is the only integer value the caller picks in this
            // method.
            liq.Settopology(id, topology);

            // From here on every call writes a fixed constant, so changing a number here changes
            // what every SetLiquid caller gets.
            liq.Setdetail(id, 10);
            liq.Setalpha(id,0.08f);
            liq.Setlevel(id, 0.91f);
            // Each color layer is paired with its own scale: 1 for color1 and 3.85 for color2.
            liq.SetliquidColor1(id, color1);
            liq.SetliquidScale1(id, 1f);
            liq.SetliquidColor2(id, color2);
            liq.SetliquidScale2(id, 3.85f);
            liq.Setspeed(id, 0.15f);
            liq.SetemissionColor(id, UnityEngine.Color.white);
            liq.SetemissionBrightness(id, 8f);
            liq.SetditherShadows(id, false);
            // Foam color is white at 0.2 alpha, whereas the emission color above uses opaque
            // Color.white.
            liq.SetfoamColor(id, new UnityEngine.Color(1f, 1f, 1f, 0.2f));
            liq.SetfoamScale(id, 0.053f);
            liq.SetfoamThickness(id, 0.0228f);
            liq.SetfoamDensity(id, 0.072f);
            liq.SetfoamWeight(id, 8f);
            liq.SetfoamTurbulence(id, 0.3f);
            liq.SetdeepObscurance(id, 2f);
            // Dither shadows, foam visible from bottom and smoke are all written as false by this
            // method.
            liq.SetfoamVisibleFromBottom(id, false);
            liq.SetsparklingAmount(id, 0.1f);
            liq.SetsparklingIntensity(id, 0.2f);
            // Smoke is switched off last. A script that wants smoke after SetLiquid must call
            // SetsmokeEnabled(id, true) separately.
            liq.SetsmokeEnabled(id, false);
        }


        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READWRITE)]
        public void Setalpha(int id, float value)
        {
            liq.Setalpha(id, value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READWRITE)]
        public void Setdetail(int id, Int32 value)
        {
            liq.Setdetail(id, value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READWRITE)]
        public void SetditherShadows(int id, bool value)
        {
            liq.SetditherShadows(id, value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READWRITE)]
        public void SetemissionColor(int id, UnityEngine.Color value)
        {
            liq.SetemissionColor(id, value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READWRITE)]
        public void SetfoamColor(int id, UnityEngine.Color value)
        {
            liq.SetfoamColor(id, value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READWRITE)]
        public void SetfoamDensity(int id, float value)
        {
            liq.SetfoamDensity(id, value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READWRITE)]
        public void SetfoamScale(int id, float value)
        {
            liq.SetfoamScale(id, value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READWRITE)]
        public void SetfoamThickness(int id, float value)
        {
            liq.SetfoamThickness(id, value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READWRITE)]
        public void SetfoamTurbulence(int id, float value)
        {
            liq.SetfoamTurbulence(id, value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READWRITE)]
        public void SetfoamVisibleFromBottom(int id, bool value)
        {
            liq.SetfoamVisibleFromBottom(id, value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READWRITE)]
        public void SetfoamWeight(int id, float value)
        {
            liq.SetfoamWeight(id, value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READWRITE)]
        public void Setlevel(int id, float value)
        {
            liq.Setlevel(id, value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READWRITE)]
        public void SetliquidColor1(int id, UnityEngine.Color value)
        {
            liq.SetliquidColor1(id, value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READWRITE)]
        public void SetliquidColor2(int id, UnityEngine.Color value)
        {
            liq.SetliquidColor2(id, value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READWRITE)]
        public void SetliquidScale1(int id, float value)
        {
            liq.SetliquidScale1(id, value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READWRITE)]
        public void SetliquidScale2(int id, float value)
        {
            liq.SetliquidScale2(id, value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READWRITE)]
        public void Setmurkiness(int id, float value)
        {
            liq.Setmurkiness(id, value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READWRITE)]
        public void SetsmokeEnabled(int id, bool value)
        {
            liq.SetsmokeEnabled(id, value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READWRITE)]
        public void Setspeed(int id, float value)
        {
            liq.Setspeed(id, value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READWRITE)]
        public void Settopology(int id, Int32 value)
        {
            liq.Settopology(id, value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READWRITE)]
        public void Setturbulence1(int id, float value)
        {
            liq.Setturbulence1(id, value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READWRITE)]
        public void Setturbulence2(int id, float value)
        {
            liq.Setturbulence2(id, value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READWRITE)]
        public void SetemissionBrightness(int id, float value)
        {
            liq.SetemissionBrightness(id, value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READWRITE)]
        public void SetdeepObscurance(int id, float value)
        {
            liq.SetdeepObscurance(id, value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READWRITE)]
        public void SetsparklingAmount(int id, float value)
        {
            liq.SetsparklingAmount(id, value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READWRITE)]
        public void SetsparklingIntensity(int id, float value)
        {
            liq.SetsparklingIntensity(id, value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READWRITE)]
        public void SetignoreGravity(int id, bool value)
        {
            liq.SetignoreGravity(id, value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READWRITE)]
        public void SetextentsScale(int id, UnityEngine.Vector3 value)
        {
            liq.SetextentsScale(id, value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READWRITE)]
        public void Setfrecuency(int id, float value)
        {
            liq.Setfrecuency(id, value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READWRITE)]
        public void SetsmokeColor(int id, UnityEngine.Color value)
        {
            liq.SetsmokeColor(id, value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READWRITE)]
        public void SetsmokeScale(int id, float value)
        {
            liq.SetsmokeScale(id, value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READWRITE)]
        public void SetsmokeBaseObscurance(int id, float value)
        {
            liq.SetsmokeBaseObscurance(id, value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READWRITE)]
        public void SetsmokeSpeed(int id, float value)
        {
            liq.SetsmokeSpeed(id, value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READWRITE)]
        public void SetupperLimit(int id, float value)
        {
            liq.SetupperLimit(id, value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READWRITE)]
        public void SetflaskTint(int id, UnityEngine.Color value)
        {
            liq.SetflaskTint(id, value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READWRITE)]
        public void SetflaskThickness(int id, float value)
        {
            liq.SetflaskThickness(id, value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READWRITE)]
        public void SetflaskGlossinessExternal(int id, float value)
        {
            liq.SetflaskGlossinessExternal(id, value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READWRITE)]
        public void SetflaskGlossinessInternal(int id, float value)
        {
            liq.SetflaskGlossinessInternal(id, value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READWRITE)]
        public void SetscatteringEnabled(int id, bool value)
        {
            liq.SetscatteringEnabled(id, value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READWRITE)]
        public void SetscatteringPower(int id, Int32 value)
        {
            liq.SetscatteringPower(id, value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READWRITE)]
        public void SetscatteringAmount(int id, float value)
        {
            liq.SetscatteringAmount(id, value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READWRITE)]
        public void SetrefractionBlur(int id, bool value)
        {
            liq.SetrefractionBlur(id, value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READWRITE)]
        public void SetblurIntensity(int id, float value)
        {
            liq.SetblurIntensity(id, value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READWRITE)]
        public void SetliquidRaySteps(int id, Int32 value)
        {
            liq.SetliquidRaySteps(id, value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READWRITE)]
        public void SetfoamRaySteps(int id, Int32 value)
        {
            liq.SetfoamRaySteps(id, value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READWRITE)]
        public void SetsmokeRaySteps(int id, Int32 value)
        {
            liq.SetsmokeRaySteps(id, value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READWRITE)]
        public void SetbumpDistortionScale(int id, float value)
        {
            liq.SetbumpDistortionScale(id, value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READWRITE)]
        public void SetbumpDistortionOffset(int id, UnityEngine.Vector2 value)
        {
            liq.SetbumpDistortionOffset(id, value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READWRITE)]
        public void SettextureScale(int id, UnityEngine.Vector2 value)
        {
            liq.SettextureScale(id, value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READWRITE)]
        public void SettextureOffset(int id, UnityEngine.Vector2 value)
        {
            liq.SettextureOffset(id, value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READWRITE)]
        public void SetdistortionAmount(int id, float value)
        {
            liq.SetdistortionAmount(id, value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READWRITE)]
        public void SetdepthAware(int id, bool value)
        {
            liq.SetdepthAware(id, value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READWRITE)]
        public void SetdepthAwareCustomPass(int id, bool value)
        {
            liq.SetdepthAwareCustomPass(id, value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READWRITE)]
        public void SetdoubleSidedBias(int id, float value)
        {
            liq.SetdoubleSidedBias(id, value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READWRITE)]
        public void SetrotationLevelBias(int id, float value)
        {
            liq.SetrotationLevelBias(id, value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READWRITE)]
        public void SetreactToForces(int id, bool value)
        {
            liq.SetreactToForces(id, value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READWRITE)]
        public void SettextureAlpha(int id, float value)
        {
            liq.SettextureAlpha(id, value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READWRITE)]
        public void SetnoiseVariation(int id, Int32 value)
        {
            liq.SetnoiseVariation(id, value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READWRITE)]
        public void SetallowViewFromInside(int id, bool value)
        {
            liq.SetallowViewFromInside(id, value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READWRITE)]
        public void SetdebugSpillPoint(int id, bool value)
        {
            liq.SetdebugSpillPoint(id, value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READWRITE)]
        public void SetrenderQueue(int id, Int32 value)
        {
            liq.SetrenderQueue(id, value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READWRITE)]
        public void SetphysicsMass(int id, float value)
        {
            liq.SetphysicsMass(id, value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READWRITE)]
        public void SetphysicsAngularDamp(int id, float value)
        {
            liq.SetphysicsAngularDamp(id, value);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.READWRITE)]
        public void SetEnabled(int id,bool IsAction)
        {
            liq.SetEnabled(id, IsAction);
        }

    }
}
