// Stand-in for Unity's renderers, materials and meshes: plain state that the code sets and reads back.
// Nothing is drawn. As in Unity, Renderer.material and MeshFilter.mesh give the object its own copy.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Shader : Object
    {
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> m_Properties = new Dictionary<string, object>();

        public Material(Shader shader) { this.shader = shader; name = shader?.name; }

        public Material(Material source)
        {
            name = source.name;
            shader = source.shader;
            m_Properties = new Dictionary<string, object>(source.m_Properties);
        }

        public Shader shader { get; set; }
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public Vector2 mainTextureOffset
        {
            get => m_Properties.TryGetValue("_MainTex_ST", out var v) ? (Vector2)v : Vector2.zero;
            set => m_Properties["_MainTex_ST"] = value;
        }

        public void SetColor(string property, Color value) => m_Properties[property] = value;
        public Color GetColor(string property) => m_Properties.TryGetValue(property, out var v) ? (Color)v : Color.white;
    }

    public class Renderer : Component
    {
        bool m_Instanced;

        public bool enabled { get; set; } = true;
        public Material[] sharedMaterials { get; set; } = new Material[0];

        public Material sharedMaterial
        {
            get => sharedMaterials.Length > 0 ? sharedMaterials[0] : null;
            set => sharedMaterials = new[] { value };
        }

        public Material[] materials
        {
            get
            {
                if (!m_Instanced)
                {
                    m_Instanced = true;
                    var copies = new Material[sharedMaterials.Length];
                    for (int i = 0; i < copies.Length; i++)
                        copies[i] = sharedMaterials[i] == null ? null : new Material(sharedMaterials[i]);
                    sharedMaterials = copies;
                }
                return sharedMaterials;
            }
            set { sharedMaterials = value; m_Instanced = true; }
        }

        public Material material
        {
            get => materials.Length > 0 ? materials[0] : null;
            set => materials = new[] { value };
        }

        internal override Component CloneFor(GameObject go)
        {
            var c = (Renderer)base.CloneFor(go);
            c.sharedMaterials = (Material[])sharedMaterials.Clone();
            c.m_Instanced = false;
            return c;
        }
    }

    public class MeshRenderer : Renderer { }

    public class Mesh : Object
    {
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public int[] triangles { get; set; } = new int[0];

        public Mesh() { }

        internal Mesh(Mesh source)
        {
            name = source.name;
            vertices = (Vector3[])source.vertices.Clone();
            triangles = (int[])source.triangles.Clone();
        }

        public void RecalculateNormals() { }
        public void RecalculateBounds() { }
    }

    public class MeshFilter : Component
    {
        Mesh m_Mesh;
        bool m_Instanced;

        public Mesh sharedMesh { get => m_Mesh; set { m_Mesh = value; m_Instanced = false; } }

        public Mesh mesh
        {
            get
            {
                if (!m_Instanced && m_Mesh != null) { m_Mesh = new Mesh(m_Mesh); m_Instanced = true; }
                return m_Mesh;
            }
            set { m_Mesh = value; m_Instanced = true; }
        }

        internal override Component CloneFor(GameObject go)
        {
            var c = (MeshFilter)base.CloneFor(go);
            c.m_Instanced = false;
            return c;
        }
    }
}
