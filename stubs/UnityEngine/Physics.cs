// Stand-in for UnityEngine.Physics: IgnoreCollision keeps a pair of colliders out of the trigger messages.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Physics
    {
        internal static readonly HashSet<(int, int)> s_Ignored = new HashSet<(int, int)>();

        public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore = true)
        {
            var key = TriggerDispatch.Key(collider1, collider2);
            if (ignore) s_Ignored.Add(key);
            else s_Ignored.Remove(key);
        }
    }
}
