// Stand-in for LiquidVolumeFX.LiquidVolume (Kronnect "Liquid Volume", an asset-store effect): the liquid's
// parameters as plain public values that can be set and read back; nothing is drawn.
// topology: 0 sphere, 1 cylinder, 2 cube, 10 irregular.
using UnityEngine;

namespace LiquidVolumeFX
{
    public class LiquidVolume : MonoBehaviour
    {
        public int topology = 1;
        public int detail;
        public float alpha = 1f;
        public float level = 0.5f;
        public Color liquidColor1 = new Color(0f, 1f, 0f, 0.1f);
        public float liquidScale1 = 1f;
        public Color liquidColor2 = new Color(1f, 0f, 0f, 0.3f);
        public float liquidScale2 = 5f;
        public Color emissionColor = new Color(0f, 0f, 0f, 0f);
        public bool ditherShadows = true;
        public float murkiness = 1f;
        public float turbulence1 = 0.5f;
        public float turbulence2 = 0.2f;
        public float speed = 1f;
        public Color foamColor = new Color(1f, 1f, 1f, 0.65f);
        public float foamScale = 0.2f;
        public float foamThickness = 0.04f;
        public float foamDensity = 0.5f;
        public float foamWeight = 4f;
        public float foamTurbulence = 1f;
        public bool foamVisibleFromBottom = true;
        public bool smokeEnabled = true;
        public float emissionBrightness = 1f;
        public float deepObscurance = 2f;
        public float sparklingAmount = 0.2f;
        public float sparklingIntensity = 0.1f;
        public bool ignoreGravity;
        public Vector3 extentsScale = Vector3.one;
        public float frecuency = 1f;
        public Color smokeColor = new Color(0.7f, 0.7f, 0.7f, 0.25f);
        public float smokeScale = 0.25f;
        public float smokeBaseObscurance = 2f;
        public float smokeSpeed = 5f;
        public float upperLimit = 1f;
        public Color flaskTint = new Color(0f, 0f, 0f, 1f);
        public float flaskThickness = 0.03f;
        public float flaskGlossinessExternal = 0.767f;
        public float flaskGlossinessInternal = 0.5f;
        public bool scatteringEnabled;
        public int scatteringPower = 5;
        public float scatteringAmount = 0.3f;
        public bool refractionBlur = true;
        public float blurIntensity = 0.75f;
        public int liquidRaySteps = 10;
        public int foamRaySteps = 7;
        public int smokeRaySteps = 5;
        public float bumpDistortionScale = 1f;
        public Vector2 bumpDistortionOffset;
        public Vector2 textureScale = Vector2.one;
        public Vector2 textureOffset;
        public float distortionAmount = 1f;
        public bool depthAware;
        public bool depthAwareCustomPass;
        public float doubleSidedBias;
        public float rotationLevelBias = 1f;
        public bool reactToForces;
        public float textureAlpha = 1f;
        public int noiseVariation = 1;
        public bool allowViewFromInside;
        public bool debugSpillPoint;
        public int renderQueue = 3001;
        public float physicsMass = 1f;
        public float physicsAngularDamp = 0.02f;
    }
}
