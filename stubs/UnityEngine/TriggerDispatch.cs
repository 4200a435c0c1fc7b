// Stand-in for the trigger part of Unity's physics step. At the end of each frame two enabled colliders touch when their
// world bounds overlap, at least one is a trigger, at least one has a Rigidbody (on itself or a parent) and they
// are not on the same body. OnTriggerEnter goes to the behaviours of both objects on the first frame of touching,
// OnTriggerStay on the frames after, OnTriggerExit on the frame they part (not when one of them is destroyed).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    internal static class TriggerDispatch
    {
        static Dictionary<(int, int), (Collider, Collider)> s_Touching = new Dictionary<(int, int), (Collider, Collider)>();

        internal static (int, int) Key(Collider a, Collider b) =>
            a.GetInstanceID() < b.GetInstanceID() ? (a.GetInstanceID(), b.GetInstanceID()) : (b.GetInstanceID(), a.GetInstanceID());

        internal static void Step()
        {
            var colliders = GameObject.s_All.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Collider>()).Where(c => c.enabled).ToList();
            var touching = new Dictionary<(int, int), (Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (!a.isTrigger && !b.isTrigger) continue;
                    Rigidbody ra = a.GetComponentInParent<Rigidbody>(), rb = b.GetComponentInParent<Rigidbody>();
                    if ((ra == null && rb == null) || ra == rb || Physics.s_Ignored.Contains(Key(a, b))) continue;
                    if (a.bounds.Intersects(b.bounds)) touching[Key(a, b)] = (a, b);
                }
            foreach (var pair in touching)
                Send(pair.Value, s_Touching.ContainsKey(pair.Key) ? "OnTriggerStay" : "OnTriggerEnter");
            foreach (var pair in s_Touching)
                if (!touching.ContainsKey(pair.Key)) Send(pair.Value, "OnTriggerExit");
            s_Touching = touching;
        }

        static void Send((Collider a, Collider b) pair, string message)
        {
            Send(pair.a, pair.b, message);
            Send(pair.b, pair.a, message);
        }

        static void Send(Collider self, Collider other, string message)
        {
            if (!self || !other) return;
            foreach (var mb in self.GetComponents<MonoBehaviour>())
                if (mb && other) EngineLoop.Send(mb, message, other);
        }
    }
}
