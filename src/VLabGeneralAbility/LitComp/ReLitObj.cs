/*
 * Marks an object that light beams can hit and holds the values the light classes read: reflect
 * and refract shares, medium, attenuation factors and a listen flag. Init fills these in, ensures
 * a collider exists and registers the object with BaseLit; the setters change the values later.
 * Pass is the hook for a beam entering the object. It returns 1 here and is overridden by
 * PolarizerObj.
 */
using UnityEngine;

namespace VLabGeneralAbility.LitComp
{
    /// <summary>
    /// 回光物体：光线在其表面按反射率、折射率分成反射光和折射光（介质决定折射率）
    /// </summary>
    public class ReLitObj : MonoBehaviour
    {
        public enum ObjType { Refract, Polarizer }

        public ObjType objType;

        internal float reflectPercent, refractPercent;
        internal LitUtils.MediumType medium;
        internal bool listenReflect = true;
        /// <summary>
        /// All three factors default to 1 until SetReflectAttenuation or SetRefractAttenuation
        /// changes them.
        /// </summary>
        internal float reflectInside = 1, reflectOuter = 1, refractInside = 1;

        public bool Init(float reflectPercent, float refractPercent, MeshFilter filter, LitUtils.MediumType medium, ObjType type)
        {
            this.reflectPercent = reflectPercent;
            this.refractPercent = refractPercent;
            this.medium = medium;
            objType = type;
            // An existing collider of any kind is kept. Otherwise a MeshCollider is added from the
            // given filter's shared mesh, so filter must be non-null in that case.
            if (GetComponent<Collider>() == null) gameObject.AddComponent<MeshCollider>().sharedMesh = filter.sharedMesh;
            BaseLit.Register(this);
            return true;
        }

        public void SetListenReflectState(bool state)
        {
            listenReflect = state;
        }

        public void SetReflectAttenuation(float inside, float outer)
        {
            reflectInside = inside;
            reflectOuter = outer;
        }

        public void SetRefractAttenuation(float inside)
        {
            refractInside = inside;
        }

        /// <summary>光线射入时的透过系数；polarization 为光的偏振角（NaN 为自然光），可被改变</summary>
        internal virtual float Pass(ref float polarization) => 1;
    }
}
