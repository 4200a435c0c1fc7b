// Stand-in for UnityEngine.Events.UnityAction<T0>: the delegate type Unity's events call.
namespace UnityEngine.Events
{
    public delegate void UnityAction<T0>(T0 arg0);
}
