// Stand-in for UnityEngine.GameObject: a named node with a Transform and components, active state,
// and the scene list that the frame loop (EngineLoop) walks.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> s_All = new List<GameObject>();
        internal readonly List<Component> m_Components = new List<Component>();
        bool m_Active = true;

        public GameObject(string name)
        {
            this.name = name;
            s_All.Add(this);
            AddComponent<Transform>();
        }

        public Transform transform => (Transform)m_Components[0];
        public GameObject gameObject => this;
        int m_Layer;

        public int layer
        {
            get => m_Layer;
            set => m_Layer = value >= 0 && value < 32 ? value : throw new ArgumentException("A game object can only be in one layer. The layer needs to be in the range [0...31]");
        }
        public string tag { get; set; } = "Untagged";
        public bool activeSelf => m_Active;
        public bool activeInHierarchy => m_Active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// An undefined tag simply matches nothing here. Unity throws for a tag that is not defined
        /// in its tag list, both here and in the tag setter, which in this stub accepts any string.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => s_All.Where(g => g.activeInHierarchy && g.tag == tag).ToArray();

        public void SetActive(bool value)
        {
            if (m_Active == value) return;
            m_Active = value;
            // Deactivating sends no message here. Unity calls OnDisable on the object's enabled
            // scripts when it goes inactive.
            if (value) EngineLoop.AwakeAll(this);
        }

        /// <summary>The first active object of that name in the scene, or null.</summary>
        public static GameObject Find(string name) => s_All.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.m_GameObject = this;
            m_Components.Add(c);
            if (c is MonoBehaviour mb) EngineLoop.Added(mb);
            return c;
        }

        internal void RemoveComponent(Component c)
        {
            if (c is MonoBehaviour) EngineLoop.Send(c, "OnDestroy");
            c.m_Destroyed = true;
            m_Components.Remove(c);
        }

        public T GetComponent<T>() => m_Components.OfType<T>().FirstOrDefault();
        public Component GetComponent(Type type) => m_Components.FirstOrDefault(type.IsInstanceOfType);
        public T[] GetComponents<T>() => m_Components.OfType<T>().ToArray();
        public T GetComponentInChildren<T>(bool includeInactive = false) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            Collect(this, includeInactive, list);
            return list.ToArray();
        }

        static void Collect<T>(GameObject go, bool includeInactive, List<T> list)
        {
            if (!includeInactive && !go.activeInHierarchy) return;
            list.AddRange(go.m_Components.OfType<T>());
            foreach (Transform child in go.transform) Collect(child.gameObject, includeInactive, list);
        }

        internal GameObject Clone(Transform parent)
        {
            var copy = new GameObject(name) { layer = layer, tag = tag, m_Active = m_Active };
            copy.transform.SetParent(parent, false);
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            copy.transform.localScale = transform.localScale;
            foreach (var c in m_Components.Skip(1))
            {
                var cc = c.CloneFor(copy);
                copy.m_Components.Add(cc);
                if (cc is MonoBehaviour mb) EngineLoop.Added(mb);
            }
            foreach (Transform child in transform.Cast<Transform>().ToList()) child.gameObject.Clone(copy.transform);
            return copy;
        }

        internal void DestroyHierarchy()
        {
            foreach (Transform child in transform.Cast<Transform>().ToList()) child.gameObject.DestroyHierarchy();
            transform.SetParent(null, false);
            foreach (var c in m_Components.ToList()) RemoveComponent(c);
            m_Destroyed = true;
            s_All.Remove(this);
        }
    }
}
