/*
 * Exposes LiquidVolume settings as same-named properties, each reading or writing the LiquidVolume
 * that Init found or added. No property clamps or checks values, and every property needs Init to
 * have run first. Settings that have no getter can only be written through this component.
 */
using LiquidVolumeFX;
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 液体效果：在物体上挂液体（LiquidVolume），各液体参数按名字转给它
    /// </summary>
    public class LiquidVolumeAbility : MonoBehaviour
    {
        private LiquidVolume _liquid;

        public void Init()
        {
            // Reuses an existing LiquidVolume on this object and adds one only when GetComponent
            // finds none.
            _liquid = GetComponent<LiquidVolume>() ?? gameObject.AddComponent<LiquidVolume>();
        }

        public void SetEnabled(bool on)
        {
            // Disables this component as well as the liquid; the properties still forward values
            // while it is disabled.
            enabled = on;
            _liquid.enabled = on;
        }

        /// <summary>
        /// Appearance settings are forwarded unchanged; alpha, detail, ditherShadows and the
        /// colours can also be read back.
        /// </summary>
        public float alpha { get => _liquid.alpha; set => _liquid.alpha = value; }
        public float deepObscurance { set => _liquid.deepObscurance = value; }
        public int detail { get => _liquid.detail; set => _liquid.detail = value; }
        public bool ditherShadows { get => _liquid.ditherShadows; set => _liquid.ditherShadows = value; }
        public float emissionBrightness { set => _liquid.emissionBrightness = value; }
        public Color emissionColor { get => _liquid.emissionColor; set => _liquid.emissionColor = value; }
        /// <summary>
        /// Every foam setting can be both read and written.
        /// </summary>
        public Color foamColor { get => _liquid.foamColor; set => _liquid.foamColor = value; }
        public float foamDensity { get => _liquid.foamDensity; set => _liquid.foamDensity = value; }
        public float foamScale { get => _liquid.foamScale; set => _liquid.foamScale = value; }
        public float foamThickness { get => _liquid.foamThickness; set => _liquid.foamThickness = value; }
        public float foamTurbulence { get => _liquid.foamTurbulence; set => _liquid.foamTurbulence = value; }
        public bool foamVisibleFromBottom { get => _liquid.foamVisibleFromBottom; set => _liquid.foamVisibleFromBottom = value; }
        public float foamWeight { get => _liquid.foamWeight; set => _liquid.foamWeight = value; }
        /// <summary>
        /// Writes the level directly, without the clamping that LiquidDataAdaptation.SetLiquidLevel
        /// applies.
        /// </summary>
        public float level { get => _liquid.level; set => _liquid.level = value; }
        public Color liquidColor1 { get => _liquid.liquidColor1; set => _liquid.liquidColor1 = value; }
        public Color liquidColor2 { get => _liquid.liquidColor2; set => _liquid.liquidColor2 = value; }
        public float liquidScale1 { get => _liquid.liquidScale1; set => _liquid.liquidScale1 = value; }
        public float liquidScale2 { get => _liquid.liquidScale2; set => _liquid.liquidScale2 = value; }
        public float murkiness { get => _liquid.murkiness; set => _liquid.murkiness = value; }
        public bool smokeEnabled { get => _liquid.smokeEnabled; set => _liquid.smokeEnabled = value; }
        public float sparklingAmount { set => _liquid.sparklingAmount = value; }
        public float sparklingIntensity { set => _liquid.sparklingIntensity = value; }
        public float speed { get => _liquid.speed; set => _liquid.speed = value; }
        /// <summary>
        /// Takes the same integer shape code that LiquidDataAdaptation.SetContainerType writes.
        /// </summary>
        public int topology { get => _liquid.topology; set => _liquid.topology = value; }
        /// <summary>
        /// This is the same field that LiquidDataAdaptation.SetLiquidRippleStrength writes.
        /// </summary>
        public float turbulence1 { get => _liquid.turbulence1; set => _liquid.turbulence1 = value; }
        public float turbulence2 { get => _liquid.turbulence2; set => _liquid.turbulence2 = value; }
        /// <summary>
        /// From here on every setting is write-only, so the caller has to keep track of current
        /// values.
        /// </summary>
        public bool ignoreGravity { set => _liquid.ignoreGravity = value; }
        public Vector3 extentsScale { set => _liquid.extentsScale = value; }
        public float frecuency { set => _liquid.frecuency = value; }
        /// <summary>
        /// Smoke colour, scale, base obscurance and speed; smokeEnabled above switches the effect
        /// itself on and off.
        /// </summary>
        public Color smokeColor { set => _liquid.smokeColor = value; }
        public float smokeScale { set => _liquid.smokeScale = value; }
        public float smokeBaseObscurance { set => _liquid.smokeBaseObscurance = value; }
        public float smokeSpeed { set => _liquid.smokeSpeed = value; }
        public float upperLimit { set => _liquid.upperLimit = value; }
        /// <summary>
        /// Flask glass look: tint, thickness, and outer and inner glossiness.
        /// </summary>
        public Color flaskTint { set => _liquid.flaskTint = value; }
        public float flaskThickness { set => _liquid.flaskThickness = value; }
        public float flaskGlossinessExternal { set => _liquid.flaskGlossinessExternal = value; }
        public float flaskGlossinessInternal { set => _liquid.flaskGlossinessInternal = value; }
        public bool scatteringEnabled { set => _liquid.scatteringEnabled = value; }
        public int scatteringPower { set => _liquid.scatteringPower = value; }
        public float scatteringAmount { set => _liquid.scatteringAmount = value; }
        public bool refractionBlur { set => _liquid.refractionBlur = value; }
        public float blurIntensity { set => _liquid.blurIntensity = value; }
        /// <summary>
        /// Ray step counts for liquid, foam and smoke, passed on as given.
        /// </summary>
        public int liquidRaySteps { set => _liquid.liquidRaySteps = value; }
        public int foamRaySteps { set => _liquid.foamRaySteps = value; }
        public int smokeRaySteps { set => _liquid.smokeRaySteps = value; }
        public float bumpDistortionScale { set => _liquid.bumpDistortionScale = value; }
        /// <summary>
        /// Bump distortion and texture scale and offset are two-component vectors that are written
        /// as a whole.
        /// </summary>
        public Vector2 bumpDistortionOffset { set => _liquid.bumpDistortionOffset = value; }
        public Vector2 textureScale { set => _liquid.textureScale = value; }
        public Vector2 textureOffset { set => _liquid.textureOffset = value; }
        public float distortionAmount { set => _liquid.distortionAmount = value; }
        public bool depthAware { set => _liquid.depthAware = value; }
        public bool depthAwareCustomPass { set => _liquid.depthAwareCustomPass = value; }
        /// <summary>
        /// This is the same field that LiquidDataAdaptation.SetDoubleSidedBias writes.
        /// </summary>
        public float doubleSidedBias { set => _liquid.doubleSidedBias = value; }
        public float rotationLevelBias { set => _liquid.rotationLevelBias = value; }
        public bool reactToForces { set => _liquid.reactToForces = value; }
        public float textureAlpha { set => _liquid.textureAlpha = value; }
        public int noiseVariation { set => _liquid.noiseVariation = value; }
        public bool allowViewFromInside { set => _liquid.allowViewFromInside = value; }
        public bool debugSpillPoint { set => _liquid.debugSpillPoint = value; }
        public int renderQueue { set => _liquid.renderQueue = value; }
        /// <summary>
        /// Physics mass and angular damping, forwarded as given alongside reactToForces.
        /// </summary>
        public float physicsMass { set => _liquid.physicsMass = value; }
        public float physicsAngularDamp { set => _liquid.physicsAngularDamp = value; }
    }
}
