// Stand-in for Unity's renderers, materials and meshes: plain state that the code sets and reads back.
// Nothing is drawn. As in Unity, Renderer.material and MeshFilter.mesh give the object its own copy.
namespace UnityEngine
{
    public class Shader : Object
    {
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        public Material(Shader shader) { this.shader = shader; name = shader?.name; }

        public Material(Material source)
        {
            name = source.name;
            shader = source.shader;
            color = source.color;
            mainTextureOffset = source.mainTextureOffset;
        }

        public Shader shader { get; set; }
        public Color color { get; set; } = Color.white;
        public Vector2 mainTextureOffset { get; set; }
    }

    public class Renderer : Component
    {
        bool m_Instanced;

        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }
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
