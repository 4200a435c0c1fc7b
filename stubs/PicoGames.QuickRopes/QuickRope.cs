// Replacement for PicoGames QuickRopes' QuickRope: a rope of link objects (each with a collider from its
// ColliderSettings and a Rigidbody) laid from a start point, `linkSpacing` apart, in the rope object's local
// space, with a line along the links for the rope mesh. Links are added or removed at the start. While the
// links are not kinematic they hang under (world) gravity from the first link (Verlet steps, fixed spacing); kinematic
// links are frozen where they are.
using System.Collections.Generic;
using UnityEngine;

namespace PicoGames.QuickRopes
{
    public class QuickRope : MonoBehaviour
    {
        public enum ColliderType { None, Sphere, Box, Capsule }

        const int Iterations = 20;
        static readonly Vector3 Gravity = new Vector3(0, -9.81f, 0);

        readonly List<Vector3> m_Previous = new List<Vector3>();
        Vector3 m_Start, m_Direction;

        public List<GameObject> Links { get; } = new List<GameObject>();
        public ColliderSettings colliderSettings;
        public int maxLinkCount = 128;
        public float linkSpacing = 1, prefabScale = 1, radius = 1, strandOffset = 0.75f, strandTwist;
        public Material material;
        public Vector2 uvTile;
        public int edgeCount = 6, edgeDetail = 1, edgeIndent = 4, strandCount = 1;
        public bool IsKinematic { get; private set; } = true;
        public float Length { get; private set; }

        /// <summary>Lays the links in a straight line from start towards end.</summary>
        public void Generate(Vector3 start, Vector3 end)
        {
            m_Start = start;
            m_Direction = end == start ? -Vector3.up : (end - start).normalized;
            var line = gameObject.GetComponent<LineRenderer>() ?? gameObject.AddComponent<LineRenderer>();
            line.useWorldSpace = false;
            line.startWidth = line.endWidth = 2 * radius;
            line.material = material;
            SetLength(Vector3.Distance(start, end));
        }

        /// <summary>Sets the length within [linkSpacing, maxLinkCount·linkSpacing]; links come and go at the start.</summary>
        public void SetLength(float length)
        {
            Length = Mathf.Clamp(length, linkSpacing, maxLinkCount * linkSpacing);
            int count = Mathf.Min(maxLinkCount, Mathf.CeilToInt(Length / linkSpacing - 1e-4f) + 1);
            while (Links.Count < count) AddLink();
            while (Links.Count > count) RemoveLink();
            if (IsKinematic) return;
            for (int i = 0; i < Links.Count; i++) m_Previous[i] = Links[i].transform.localPosition;
        }

        public void SetKinematic(bool kinematic)
        {
            IsKinematic = kinematic;
            for (int i = 0; i < Links.Count; i++)
            {
                Links[i].GetComponent<Rigidbody>().isKinematic = kinematic;
                Links[i].GetComponent<Rigidbody>().useGravity = !kinematic;
                m_Previous[i] = Links[i].transform.localPosition;
            }
        }

        /// <summary>Sets every link collider's height (capsule) or its size along the rope (box).</summary>
        public void ResizeColliderHeight(float height)
        {
            colliderSettings.height = height;
            colliderSettings.size[(int)colliderSettings.direction] = height;
            foreach (var link in Links)
            {
                if (link.GetComponent<CapsuleCollider>() is CapsuleCollider c) c.height = height;
                if (link.GetComponent<BoxCollider>() is BoxCollider b) b.size = colliderSettings.size;
            }
        }

        void AddLink()
        {
            var link = new GameObject("Link") { layer = gameObject.layer };
            link.transform.SetParent(transform, false);
            link.transform.localScale = Vector3.one * prefabScale;
            link.AddComponent<Rigidbody>().isKinematic = IsKinematic;
            link.GetComponent<Rigidbody>().useGravity = !IsKinematic;
            AddCollider(link);
            // 新环节加在起点，其余环节向绳尾方向后移一节
            foreach (var l in Links) l.transform.localPosition += m_Direction * linkSpacing;
            link.transform.localPosition = m_Start;
            Links.Insert(0, link);
            m_Previous.Insert(0, m_Start);
            for (int i = 0; i < Links.Count; i++) Links[i].name = "Link" + i;
        }

        void RemoveLink()
        {
            Destroy(Links[0]);
            Links.RemoveAt(0);
            m_Previous.RemoveAt(0);
            foreach (var l in Links) l.transform.localPosition -= m_Direction * linkSpacing;
            for (int i = 0; i < Links.Count; i++) Links[i].name = "Link" + i;
        }

        void AddCollider(GameObject link)
        {
            var s = colliderSettings;
            Collider c = null;
            if (s.type == ColliderType.Sphere) c = link.AddComponent<SphereCollider>();
            if (s.type == ColliderType.Box) c = link.AddComponent<BoxCollider>();
            if (s.type == ColliderType.Capsule) c = link.AddComponent<CapsuleCollider>();
            if (c is SphereCollider sc) { sc.center = s.center; sc.radius = s.radius; }
            if (c is BoxCollider bc) { bc.center = s.center; bc.size = s.size; }
            if (c is CapsuleCollider cc) { cc.center = s.center; cc.radius = s.radius; cc.height = s.height; cc.direction = (int)s.direction; }
            if (c != null) c.sharedMaterial = s.physicsMaterial;
        }

        void Update()
        {
            if (!IsKinematic && Links.Count > 0 && Time.deltaTime > 0)
            {
                // Verlet: 第一节固定在起点，其余受重力下垂，节间距离保持 linkSpacing
                var p = new Vector3[Links.Count];
                Vector3 g = Quaternion.Inverse(transform.rotation) * Gravity;
                for (int i = 0; i < p.Length; i++)
                {
                    Vector3 cur = Links[i].transform.localPosition;
                    p[i] = i == 0 ? m_Start : cur + (cur - m_Previous[i]) * 0.99f + g * Time.deltaTime * Time.deltaTime;
                    m_Previous[i] = cur;
                }
                for (int k = 0; k < Iterations; k++)
                    for (int i = 1; i < p.Length; i++)
                    {
                        Vector3 d = p[i] - p[i - 1];
                        float m = d.magnitude;
                        if (m < 1e-6f) continue;
                        Vector3 fix = d * ((m - linkSpacing) / m);
                        if (i == 1) p[i] -= fix;
                        else { p[i] -= fix * 0.5f; p[i - 1] += fix * 0.5f; }
                    }
                for (int i = 0; i < p.Length; i++) Links[i].transform.localPosition = p[i];
            }
            var line = GetComponent<LineRenderer>();
            line.positionCount = Links.Count;
            for (int i = 0; i < Links.Count; i++) line.SetPosition(i, Links[i].transform.localPosition);
        }
    }
}
