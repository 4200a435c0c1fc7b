// Stand-in for UnityEngine.Object: name, instance id, Destroy (a component at the end of the frame)/DestroyImmediate,
// Instantiate, FindObjectsOfType, and Unity's rule that a destroyed object compares equal to null.
using System.Linq;
using System.Threading;

namespace UnityEngine
{
    public class Object
    {
        static int s_NextID;
        internal int m_InstanceID = NextID();
        internal bool m_Destroyed;

        public string name { get; set; }

        public int GetInstanceID() => m_InstanceID;
        internal static int NextID() => Interlocked.Increment(ref s_NextID);

        public override string ToString() => $"{name} ({GetType().FullName})";
        public override bool Equals(object other) => other is Object o ? this == o : other == null && !this;
        public override int GetHashCode() => m_InstanceID;

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.m_Destroyed;
        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);

        static readonly System.Collections.Generic.List<Component> s_Pending = new System.Collections.Generic.List<Component>();

        /// <summary>A component goes at the end of the frame (EndOfFrame), as in Unity; other objects at once.</summary>
        public static void Destroy(Object obj)
        {
            if (obj is Component c && !IsNull(c)) s_Pending.Add(c);
            else DestroyImmediate(obj);
        }

        public static void DestroyImmediate(Object obj)
        {
            if (IsNull(obj)) return;
            if (obj is GameObject go) go.DestroyHierarchy();
            else if (obj is Component c) c.gameObject.RemoveComponent(c);
            else obj.m_Destroyed = true;
        }

        /// <summary>The end of a frame, or of a lab script's call: the components destroyed in it go.</summary>
        public static void EndOfFrame()
        {
            var due = s_Pending.ToList();
            s_Pending.Clear();
            foreach (var c in due) DestroyImmediate(c);
        }

        /// <summary>Every live component (or GameObject) of type T on active objects.</summary>
        public static T[] FindObjectsOfType<T>() where T : Object =>
            GameObject.s_All.Where(g => g.activeInHierarchy).SelectMany(g => g is T t ? new[] { t } : g.GetComponents<T>()).ToArray();

        public static T Instantiate<T>(T original) where T : Object => Instantiate(original, null);

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            GameObject src = original as GameObject ?? (original as Component).gameObject;
            GameObject copy = src.Clone(parent);
            copy.name = src.name + "(Clone)";
            if (original is GameObject) return copy as T;
            return copy.GetComponent(original.GetType()) as T;
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent)
        {
            Object copy = Instantiate(original, parent);
            Transform t = copy is GameObject go ? go.transform : ((Component)copy).transform;
            t.position = position;
            t.rotation = rotation;
            return copy;
        }
    }
}
