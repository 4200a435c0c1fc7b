// Stand-in for UnityEngine.Component, Behaviour and MonoBehaviour: components live on a GameObject;
// a MonoBehaviour's Awake/Start/Update/LateUpdate and event messages are called by EngineLoop.
namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_GameObject;

        public GameObject gameObject => m_GameObject;
        public Transform transform => m_GameObject.transform;
        public new string name { get => m_GameObject.name; set => m_GameObject.name = value; }
        public string tag { get => m_GameObject.tag; set => m_GameObject.tag = value; }

        public T GetComponent<T>() => m_GameObject.GetComponent<T>();
        public Component GetComponent(System.Type type) => m_GameObject.GetComponent(type);
        public T[] GetComponents<T>() => m_GameObject.GetComponents<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => m_GameObject.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => m_GameObject.GetComponentsInChildren<T>(includeInactive);

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default;
        }

        // 引擎自己的状态（动画等）每帧在 Update 与 LateUpdate 之间推进一次
        internal virtual void Advance() { }

        // 复制到另一个GameObject（Instantiate用）
        internal virtual Component CloneFor(GameObject go)
        {
            // MemberwiseClone is a shallow copy, so a list or array field is shared by the
            // original and the copy. Unity's Instantiate copies serialized fields into the new
            // component.
            var c = (Component)MemberwiseClone();
            c.m_GameObject = go;
            c.m_InstanceID = NextID();
            return c;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool m_Awoken, m_Started;
    }
}
