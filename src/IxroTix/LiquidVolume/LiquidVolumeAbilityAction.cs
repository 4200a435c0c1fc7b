/*
 * Gives callers integer-ID control over liquid volume abilities. Create builds a
 * CLiquidVolumeAbility from the inherited GO and a path, stores it in LiqList under the ID it
 * reports, and initializes it. Every other method looks that ID up through GetLiquid, then reads
 * or writes one value on the ability. A setter on an unknown ID does nothing, Getalpha and
 * Getdetail return -1 for one, and every other getter throws. So a caller must keep the ID
 * returned by Create and should only query IDs it has received that way.
 */
using ASETool;
using Autofac;
using UnityEngine;

namespace IxroTix
{
    /// <summary>
    /// Each instance owns its own LiqList, so an ability created through one instance can only be
    /// reached through that same instance. No method here ever removes an entry.
    /// </summary>
    [RegisterAttribute(Singleton = false)]
    class CLiquidVolumeAbilityAction : CommonAbilityBase,  ILiquidVolumeAbilityAction, ISRBindEntity
    {
        /// <summary>
        /// Maps the ID reported by each ability's GetID to that ability. Only Create adds to it,
        /// and Create never adds the key int.MinValue because it rejects that ID.
        /// </summary>
        System.Collections.Generic.Dictionary<int, CLiquidVolumeAbility> LiqList = new System.Collections.Generic.Dictionary<int, CLiquidVolumeAbility>();

        /// <summary>
        /// Looks the ability up and assigns alpha. For an unknown id nothing is written and nothing
        /// is reported, so the caller cannot tell a skipped write from a done one.
        /// </summary>
        public void Setalpha(int id, float value)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                liq.alpha = value;
            }
        }
        /// <summary>
        /// Unlike most getters here, this one does not throw for an unknown id and returns -1
        /// instead. A stored alpha of -1 therefore reads back the same as a missing ability.
        /// </summary>
        public float Getalpha(int id)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                return liq.alpha;
            }
            return -1;
        }
        /// <summary>
        /// detail is an int setting. Like every setter in this class, it goes through GetLiquid and
        /// skips the write when the ID has no entry.
        /// </summary>
        public void Setdetail(int id, int value)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                liq.detail = value;
            }
        }
        /// <summary>
        /// Uses the same -1 answer for an unknown id as Getalpha, here as an int, so a stored
        /// detail of -1 cannot be told apart from a missing ability.
        /// </summary>
        public int Getdetail(int id)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                return liq.detail;
            }
            return -1;
        }
        /// <summary>
        /// Booleans are passed through as given, with no check against the ability's current state.
        /// </summary>
        public void SetditherShadows(int id, bool value)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                liq.ditherShadows = value;
            }
        }
        /// <summary>
        /// Throws System.Exception for an unknown id. A bool result leaves no spare value for a -1
        /// style answer like Getalpha's.
        /// </summary>
        public bool GetditherShadows(int id)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                return liq.ditherShadows;
            }
            throw new System.Exception("水插件没有");
        }
        /// <summary>
        /// Color is a struct, so the ability receives its own copy of value, and later changes to
        /// the caller's variable do not reach it.
        /// </summary>
        public void SetemissionColor(int id, Color value)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                liq.emissionColor = value;
            }
        }
        /// <summary>
        /// Returns the Color struct by value, so editing the result leaves the ability unchanged;
        /// write it back with SetemissionColor. Throws for an unknown id.
        /// </summary>
        public Color GetemissionColor(int id)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                return liq.emissionColor;
            }
            throw new System.Exception("水插件没有");
        }
        /// <summary>
        /// Color setter for foam. As with the float setters, values are passed through with no
        /// clamping or range check at this layer.
        /// </summary>
        public void SetfoamColor(int id, Color value)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                liq.foamColor = value;
            }
        }
        /// <summary>
        /// Returns a copy of the foam Color, or throws System.Exception when id was never
        /// registered by Create.
        /// </summary>
        public Color GetfoamColor(int id)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                return liq.foamColor;
            }
            throw new System.Exception("水插件没有");
        }
        /// <summary>
        /// The foam setters that follow each forward one value straight to the ability of the same
        /// name, with no validation here.
        /// </summary>
        public void SetfoamDensity(int id, float value)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                liq.foamDensity = value;
            }
        }
        /// <summary>
        /// Throws rather than returning 0, so a stored density of 0 is never mistaken for a missing
        /// ability.
        /// </summary>
        public float GetfoamDensity(int id)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                return liq.foamDensity;
            }
            throw new System.Exception("水插件没有");
        }
        public void SetfoamScale(int id, float value)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                liq.foamScale = value;
            }
        }
        public float GetfoamScale(int id)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                return liq.foamScale;
            }
            throw new System.Exception("水插件没有");
        }
        public void SetfoamThickness(int id, float value)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                liq.foamThickness = value;
            }
        }
        public float GetfoamThickness(int id)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                return liq.foamThickness;
            }
            throw new System.Exception("水插件没有");
        }
        public void SetfoamTurbulence(int id, float value)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                liq.foamTurbulence = value;
            }
        }
        public float GetfoamTurbulence(int id)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                return liq.foamTurbulence;
            }
            throw new System.Exception("水插件没有");
        }
        /// <summary>
        /// Bool flag for the foam group; an unknown id leaves nothing changed.
        /// </summary>
        public void SetfoamVisibleFromBottom(int id, bool value)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                liq.foamVisibleFromBottom = value;
            }
        }
        /// <summary>
        /// Throws for an unknown id, like every getter here other than Getalpha and Getdetail.
        /// </summary>
        public bool GetfoamVisibleFromBottom(int id)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                return liq.foamVisibleFromBottom;
            }
            throw new System.Exception("水插件没有");
        }
        public void SetfoamWeight(int id, float value)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                liq.foamWeight = value;
            }
        }
        public float GetfoamWeight(int id)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                return liq.foamWeight;
            }
            throw new System.Exception("水插件没有");
        }
        /// <summary>
        /// Stores level exactly as given; nothing here limits it to any range, so negative or large
        /// floats reach the ability unchanged.
        /// </summary>
        public void Setlevel(int id, float value)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                liq.level = value;
            }
        }
        /// <summary>
        /// Reads level back from the ability, or throws System.Exception for an unknown id.
        /// </summary>
        public float Getlevel(int id)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                return liq.level;
            }
            throw new System.Exception("水插件没有");
        }
        /// <summary>
        /// liquidColor1 and liquidColor2 are separate values on the ability; setting one leaves the
        /// other as it was.
        /// </summary>
        public void SetliquidColor1(int id, Color value)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                liq.liquidColor1 = value;
            }
        }
        public Color GetliquidColor1(int id)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                return liq.liquidColor1;
            }
            throw new System.Exception("水插件没有");
        }
        public void SetliquidColor2(int id, Color value)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                liq.liquidColor2 = value;
            }
        }
        public Color GetliquidColor2(int id)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                return liq.liquidColor2;
            }
            throw new System.Exception("水插件没有");
        }
        /// <summary>
        /// liquidScale1 and liquidScale2, like the paired colours, are independent values with
        /// matching getters.
        /// </summary>
        public void SetliquidScale1(int id, float value)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                liq.liquidScale1 = value;
            }
        }
        public float GetliquidScale1(int id)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                return liq.liquidScale1;
            }
            throw new System.Exception("水插件没有");
        }
        public void SetliquidScale2(int id, float value)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                liq.liquidScale2 = value;
            }
        }
        public float GetliquidScale2(int id)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                return liq.liquidScale2;
            }
            throw new System.Exception("水插件没有");
        }
        /// <summary>
        /// Passes murkiness through unchanged; an unknown id is ignored.
        /// </summary>
        public void Setmurkiness(int id, float value)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                liq.murkiness = value;
            }
        }
        public float Getmurkiness(int id)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                return liq.murkiness;
            }
            throw new System.Exception("水插件没有");
        }
        /// <summary>
        /// Only toggles the smokeEnabled flag. The smoke colour, scale and speed are set through
        /// their own methods further down, which have no getters.
        /// </summary>
        public void SetsmokeEnabled(int id, bool value)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                liq.smokeEnabled = value;
            }
        }
        public bool GetsmokeEnabled(int id)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                return liq.smokeEnabled;
            }
            throw new System.Exception("水插件没有");
        }
        /// <summary>
        /// speed is forwarded as given, with no sign or range check.
        /// </summary>
        public void Setspeed(int id, float value)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                liq.speed = value;
            }
        }
        public float Getspeed(int id)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                return liq.speed;
            }
            throw new System.Exception("水插件没有");
        }
        /// <summary>
        /// topology is an int and is stored as given; nothing here checks which values the ability
        /// accepts.
        /// </summary>
        public void Settopology(int id, int value)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                liq.topology = value;
            }
        }
        /// <summary>
        /// Returns the stored int topology, or throws for an unknown id, so unlike Getdetail it
        /// never returns -1 as a not-found answer.
        /// </summary>
        public int Gettopology(int id)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                return liq.topology;
            }
            throw new System.Exception("水插件没有");
        }
        /// <summary>
        /// turbulence1 and turbulence2 are separate setters. The getter for turbulence2 appears
        /// after GetLiquid, further down.
        /// </summary>
        public void Setturbulence1(int id, float value)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                liq.turbulence1 = value;
            }
        }
        public float Getturbulence1(int id)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                return liq.turbulence1;
            }
            throw new System.Exception("水插件没有");
        }
        public void Setturbulence2(int id, float value)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                liq.turbulence2 = value;
            }
        }
        /// <summary>
        /// From here on, many setters have no matching getter in this class, so those values can be
        /// written through it but not read back.
        /// </summary>
        public void SetemissionBrightness(int id, float value)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                liq.emissionBrightness = value;
            }
        }
        public void SetdeepObscurance(int id, float value)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                liq.deepObscurance = value;
            }
        }
        public void SetsparklingAmount(int id, float value)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                liq.sparklingAmount = value;
            }
        }
        public void SetsparklingIntensity(int id, float value)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                liq.sparklingIntensity = value;
            }
        }
        public void SetignoreGravity(int id, bool value)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                liq.ignoreGravity = value;
            }
        }
        /// <summary>
        /// Takes a whole Vector3. To change one axis, a caller must supply all three components,
        /// because there is no getter here to read the current value.
        /// </summary>
        public void SetextentsScale(int id, Vector3 value)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                liq.extentsScale = value;
            }
        }

        /// <summary>
        /// Shared lookup used by every accessor. TryGetValue leaves ability at null when the key is
        /// absent, so an unknown ID yields null, and each caller checks for that before touching
        /// the ability.
        /// </summary>
        protected CLiquidVolumeAbility GetLiquid(int ID)
        {
            CLiquidVolumeAbility ability = null;
            LiqList.TryGetValue(ID, out ability);
            return ability;
        }

        /// <summary>
        /// Reads turbulence2, or throws System.Exception for an unknown id, matching
        /// Getturbulence1.
        /// </summary>
        public float Getturbulence2(int id)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                return liq.turbulence2;
            }
            throw new System.Exception("水插件没有");
        }

        /// <summary>
        /// Creates and registers one ability for path, relative to the inherited GO, and returns
        /// its ID, or 0 when GetID reports int.MinValue.
        /// </summary>
        public int Create(string path)
        {
            CLiquidVolumeAbility Ability = new CLiquidVolumeAbility(GO, path);
            // An ability whose GetID is int.MinValue is dropped without being stored or
            // initialized, and Create returns 0.
            if (Ability != null && Ability.GetID() != int.MinValue)
            {
                // The ability is added before Init runs, so its ID is already in LiqList during
                // Init. Dictionary.Add throws ArgumentException if that ID is already present, in
                // which case Init is not reached.
                LiqList.Add(Ability.GetID(), Ability);
                Ability.Init();
                return Ability.GetID();
            }
            // The failure result is 0. It is returned only when the ID check fails.
            return 0;
        }

        /// <summary>
        /// Forwards to the ability's member of the same spelling, so the name must stay as it is
        /// for this assignment to compile.
        /// </summary>
        public void Setfrecuency(int id, float value)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                liq.frecuency = value;
            }
        }
        /// <summary>
        /// Smoke colour, scale, base obscurance and speed are write-only through this class; each
        /// value is forwarded unchanged.
        /// </summary>
        public void SetsmokeColor(int id, Color value)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                liq.smokeColor = value;
            }
        }
        public void SetsmokeScale(int id, float value)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                liq.smokeScale = value;
            }
        }
        public void SetsmokeBaseObscurance(int id, float value)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                liq.smokeBaseObscurance = value;
            }
        }
        public void SetsmokeSpeed(int id, float value)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                liq.smokeSpeed = value;
            }
        }
        public void SetupperLimit(int id, float value)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                liq.upperLimit = value;
            }
        }
        /// <summary>
        /// Flask tint, thickness and the external and internal glossiness values are independent
        /// setters on the same ability.
        /// </summary>
        public void SetflaskTint(int id, Color value)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                liq.flaskTint = value;
            }
        }
        public void SetflaskThickness(int id, float value)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                liq.flaskThickness = value;
            }
        }
        public void SetflaskGlossinessExternal(int id, float value)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                liq.flaskGlossinessExternal = value;
            }
        }
        public void SetflaskGlossinessInternal(int id, float value)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                liq.flaskGlossinessInternal = value;
            }
        }
        public void SetscatteringEnabled(int id, bool value)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                liq.scatteringEnabled = value;
            }
        }
        /// <summary>
        /// scatteringPower is an int, while scatteringAmount below is a float.
        /// </summary>
        public void SetscatteringPower(int id, int value)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                liq.scatteringPower = value;
            }
        }
        public void SetscatteringAmount(int id, float value)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                liq.scatteringAmount = value;
            }
        }
        public void SetrefractionBlur(int id, bool value)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                liq.refractionBlur = value;
            }
        }
        public void SetblurIntensity(int id, float value)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                liq.blurIntensity = value;
            }
        }
        /// <summary>
        /// The ray step counts for liquid, foam and smoke are ints, forwarded unchanged with no
        /// bounds check here.
        /// </summary>
        public void SetliquidRaySteps(int id, int value)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                liq.liquidRaySteps = value;
            }
        }
        public void SetfoamRaySteps(int id, int value)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                liq.foamRaySteps = value;
            }
        }
        public void SetsmokeRaySteps(int id, int value)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                liq.smokeRaySteps = value;
            }
        }
        public void SetbumpDistortionScale(int id, float value)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                liq.bumpDistortionScale = value;
            }
        }
        /// <summary>
        /// Takes a Vector2; like the texture scale and offset setters below, both components are
        /// replaced together.
        /// </summary>
        public void SetbumpDistortionOffset(int id, Vector2 value)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                liq.bumpDistortionOffset = value;
            }
        }
        public void SettextureScale(int id, Vector2 value)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                liq.textureScale = value;
            }
        }
        public void SettextureOffset(int id, Vector2 value)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                liq.textureOffset = value;
            }
        }
        public void SetdistortionAmount(int id, float value)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                liq.distortionAmount = value;
            }
        }
        /// <summary>
        /// depthAware and depthAwareCustomPass are separate flags; setting one does not change the
        /// other.
        /// </summary>
        public void SetdepthAware(int id, bool value)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                liq.depthAware = value;
            }
        }
        public void SetdepthAwareCustomPass(int id, bool value)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                liq.depthAwareCustomPass = value;
            }
        }
        public void SetdoubleSidedBias(int id, float value)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                liq.doubleSidedBias = value;
            }
        }
        public void SetrotationLevelBias(int id, float value)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                liq.rotationLevelBias = value;
            }
        }
        public void SetreactToForces(int id, bool value)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                liq.reactToForces = value;
            }
        }
        public void SettextureAlpha(int id, float value)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                liq.textureAlpha = value;
            }
        }
        public void SetnoiseVariation(int id, int value)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                liq.noiseVariation = value;
            }
        }
        public void SetallowViewFromInside(int id, bool value)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                liq.allowViewFromInside = value;
            }
        }
        public void SetdebugSpillPoint(int id, bool value)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                liq.debugSpillPoint = value;
            }
        }
        /// <summary>
        /// renderQueue is an int passed straight through; nothing here constrains its value.
        /// </summary>
        public void SetrenderQueue(int id, int value)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                liq.renderQueue = value;
            }
        }
        /// <summary>
        /// physicsMass and physicsAngularDamp are floats, forwarded unchanged.
        /// </summary>
        public void SetphysicsMass(int id, float value)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                liq.physicsMass = value;
            }
        }
        public void SetphysicsAngularDamp(int id, float value)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                liq.physicsAngularDamp = value;
            }
        }
        /// <summary>
        /// Unlike the other setters, this calls the ability's SetEnabled method instead of
        /// assigning a field, so what enabling does is decided there. An unknown id is ignored.
        /// </summary>
        public void SetEnabled(int id, bool IsAction)
        {
            CLiquidVolumeAbility liq = GetLiquid(id);
            if (liq != null)
            {
                liq.SetEnabled(IsAction);
            }
        }
    }
}
