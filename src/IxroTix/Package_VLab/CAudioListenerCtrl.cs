/*
 * Adds an AudioListenerCtrl component to the given object. Sound-strength queries go through it,
 * with 0 returned when the component reference is null.
 */
using UnityEngine;
using VLabGeneralAbility;
namespace IxroTix
{
    public class CAudioListenerCtrl
    {
        private AudioListenerCtrl _obj;
        public CAudioListenerCtrl(GameObject obj)
        {
            this._obj = obj.AddComponent<AudioListenerCtrl>();
        }
        public float GetAverageSoundStrength(uint numSamples, int channel)
        {
            // Unity's overloaded equality also reports a destroyed component as null. So after the
            // component is destroyed, this returns 0 rather than calling into it.
            if (this._obj != null)
            {
                return _obj.GetAverageSoundStrength(numSamples, channel);
            }
            else
            {
                return 0;
            }
        }
        public float GetMaxSoundStrength(uint numSamples, int channel)
        {
            if (this._obj != null)
            {
                return _obj.GetMaxSoundStrength(numSamples, channel);
            }
            else
            {
                return 0;
            }
        }
    }
}
