/*
 * Attaches a LiquidVolumeAbility component to an object or to the child at path, and mirrors its
 * rendering and physics settings as C# properties. Each property reads or writes the component
 * member of the same name, and the wrapper stores no value of its own. Some settings can be read
 * back, but many are write-only and can only be queried through the public liq field, which
 * exposes the component directly.
 */
using UnityEngine;
using VLabGeneralAbility;
namespace IxroTix
{
    public class CLiquidVolumeAbility
    {
        /// <summary>
        /// Null until the constructor attaches a component, and no check for an existing
        /// LiquidVolumeAbility is made before adding one.
        /// </summary>
        public VLabGeneralAbility.LiquidVolumeAbility  liq = null;


        public CLiquidVolumeAbility(GameObject obj, string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                liq = obj.AddComponent<VLabGeneralAbility.LiquidVolumeAbility>();
               
            }
            else
            {
                Transform t = obj.transform.Find(path);
                if (t == null)
                {
                    // Logs and returns with liq still null.
                    Debug.LogError("没有找到子物体");
                    return;
                }

                liq = t.gameObject.AddComponent<VLabGeneralAbility.LiquidVolumeAbility>();
            }

        }
      
        /// <summary>
        /// Every accessor from here on dereferences liq directly, so any get or set after a failed
        /// construction throws NullReferenceException instead of logging.
        /// </summary>
        public float alpha { get { return liq.alpha; } set { liq.alpha = value; } }
        /// <summary>
        /// Write-only, so a value set here can only be read back through liq.
        /// </summary>
        public float deepObscurance { set { liq.deepObscurance = value; } }
        public int detail { get { return liq.detail; } set { liq.detail = value; } }
        public bool ditherShadows { get {return liq.ditherShadows; } set { liq.ditherShadows = value; } }
        public float emissionBrightness { set { liq.emissionBrightness = value; } }
        /// <summary>
        /// Color is a struct, so the getter returns a copy. Changing a channel on that copy does
        /// not reach the component until the whole color is assigned back.
        /// </summary>
        public Color emissionColor { get {return liq.emissionColor;} set { liq.emissionColor = value; } }
        public Color foamColor { get {return liq.foamColor; } set { liq.foamColor = value;} }
        public float foamDensity { get {return liq.foamDensity; } set { liq.foamDensity = value; } }
        public float foamScale { get {return liq.foamScale;} set { liq.foamScale = value;  } }
        public float foamThickness { get { return liq.foamThickness; } set { liq.foamThickness = value; } }
        public float foamTurbulence { get { return liq.foamTurbulence; } set { liq.foamTurbulence = value; } }
        public bool foamVisibleFromBottom { get { return liq.foamVisibleFromBottom; } set { liq.foamVisibleFromBottom = value; } }
        public float foamWeight { get { return liq.foamWeight; } set { liq.foamWeight = value; } }
        public float level { get { return liq.level; } set { liq.level = value; } }
        public Color liquidColor1 { get { return liq.liquidColor1; } set { liq.liquidColor1 = value; } }
        public Color liquidColor2 { get { return liq.liquidColor2; } set { liq.liquidColor2 = value; } }
        public float liquidScale1 { get { return liq.liquidScale1; } set { liq.liquidScale1 = value; } }
        public float liquidScale2 { get { return liq.liquidScale2; } set { liq.liquidScale2 = value; } }
        public float murkiness { get { return liq.murkiness; } set { liq.murkiness = value; } }
        public bool smokeEnabled { get { return liq.smokeEnabled; } set { liq.smokeEnabled = value; } }
        public float sparklingAmount {  set { liq.sparklingAmount = value; } }
        public float sparklingIntensity { set { liq.sparklingIntensity = value; } }
        public float speed { get { return liq.speed; } set { liq.speed = value; } }
        /// <summary>
        /// The int is passed through as is, and its meaning is decided by the component.
        /// </summary>
        public int topology { get { return liq.topology; } set { liq.topology = value; } }
        public float turbulence1 { get { return liq.turbulence1; } set { liq.turbulence1 = value; } }
        public float turbulence2 { get { return liq.turbulence2; } set { liq.turbulence2 = value; } }
        /// <summary>
        /// From here to the end of the list, every property is write-only.
        /// </summary>
        public bool ignoreGravity { set { liq.ignoreGravity = value; } }
        public Vector3 extentsScale { set { liq.extentsScale = value; } }
        public float frecuency { set { liq.frecuency = value; } }
        public Color smokeColor { set { liq.smokeColor = value; } }
        public float smokeScale { set { liq.smokeScale = value; } }
        public float smokeBaseObscurance { set { liq.smokeBaseObscurance = value; } }
        public float smokeSpeed { set { liq.smokeSpeed = value; } }
        public float upperLimit { set { liq.upperLimit = value; } }
        public Color flaskTint { set { liq.flaskTint = value; } }
        public float flaskThickness { set { liq.flaskThickness = value; } }
        public float flaskGlossinessExternal { set { liq.flaskGlossinessExternal = value; } }
        public float flaskGlossinessInternal { set { liq.flaskGlossinessInternal = value; } }
        public bool scatteringEnabled { set { liq.scatteringEnabled = value; } }
        public int scatteringPower { set { liq.scatteringPower = value; } }
        public float scatteringAmount { set { liq.scatteringAmount = value; } }
        public bool refractionBlur { set { liq.refractionBlur = value; } }
        public float blurIntensity { set { liq.blurIntensity = value; } }
        /// <summary>
        /// The step counts are forwarded unvalidated, and no range is enforced here.
        /// </summary>
        public int liquidRaySteps { set { liq.liquidRaySteps = value; } }
        public int foamRaySteps { set { liq.foamRaySteps = value; } }
        public int smokeRaySteps { set { liq.smokeRaySteps = value; } }
        public float bumpDistortionScale { set { liq.bumpDistortionScale = value; } }
        public Vector2 bumpDistortionOffset { set { liq.bumpDistortionOffset = value; } }
        public Vector2 textureScale { set { liq.textureScale = value; } }
        public Vector2 textureOffset { set { liq.textureOffset = value; } }
        public float distortionAmount { set { liq.distortionAmount = value; } }
        public bool depthAware { set { liq.depthAware = value; } }
        public bool depthAwareCustomPass { set { liq.depthAwareCustomPass = value; } }
        public float doubleSidedBias { set { liq.doubleSidedBias = value; } }
        public float rotationLevelBias { set { liq.rotationLevelBias = value; } }
        public bool reactToForces { set { liq.reactToForces = value; } }

        public float textureAlpha { set { liq.textureAlpha = value; } }
        public int noiseVariation { set { liq.noiseVariation = value; } }

        public bool allowViewFromInside { set { liq.allowViewFromInside = value; } }
        public bool debugSpillPoint { set { liq.debugSpillPoint = value; } }

        public int renderQueue { set { liq.renderQueue = value; } }
        public float physicsMass { set { liq.physicsMass = value; } }
        public float physicsAngularDamp { set { liq.physicsAngularDamp = value; } }


        /// <summary>
        /// Returns int.MinValue when no component was attached, and this is the only member that
        /// checks liq.
        /// </summary>
        public int GetID()
        {
            if (liq == null)
                return int.MinValue;
            return liq.GetInstanceID();
        }
        /// <summary>
        /// Forwarded without a null check, so it needs a successful construction.
        /// </summary>
        public void Init()
        {
            liq.Init();
        }

        /// <summary>
        /// Passes the flag straight to the component's SetEnabled, with the same precondition as
        /// Init.
        /// </summary>
        public void SetEnabled(bool IsAction)
        {
            liq.SetEnabled(IsAction);

        }
    }
}
