// Stand-in for UnityEngine.AudioRolloffMode: how an AudioSource fades with distance (state only).
namespace UnityEngine
{
    public enum AudioRolloffMode { Logarithmic, Linear, Custom }
}
