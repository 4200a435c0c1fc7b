/*
 * Drives the Lua lab with scripts that build agents with child renderers or meshes, attach the
 * VLab rendering components, and then check the resulting Unity state from C#. Each test starts
 * from a fresh Lab, either directly or through the Box, Cube and Sponge builders. Those builders
 * leave named Lua globals such as hl, ab or hm for later Run calls to use. Step advances lab time
 * so that timed behaviour like flashing and AABB checks can be observed. MeshOf and ColorOf read
 * meshes and material colours back through Lab.Get.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace VLabAbility.Tests
{
    public class RenderTests
    {
        /// <summary>
        /// Evaluates the Lua expression go to a GameObject and returns its MeshFilter.mesh, so a
        /// test sees the vertices as Lua calls left them.
        /// </summary>
        static Mesh MeshOf(Lab lab, string go) => ((GameObject)lab.Get(go)).GetComponent<MeshFilter>().mesh;
        /// <summary>
        /// Reads the colour of one material slot; slot 1 is needed where the renderer was given two
        /// materials.
        /// </summary>
        static Color ColorOf(Lab lab, string renderer, int slot = 0) => ((Renderer)lab.Get(renderer)).materials[slot].color;

        [Fact]
        public void MatCtrl_sets_colour_alpha_material_and_texture_on_the_child_renderer()
        {
            using var lab = new Lab();
            lab.Run(@"
                red = Material(Shader.Find('Unlit')) red.name = 'Red'
                Resources.Register('Mats/Red', red)
                Resources.Register('Tex/Dial', Texture2D(4, 4))
                lamp = CreateAgent('Lamp')
                r = lamp:AddChild('Body'):AddComponent(luanet.ctype(MeshRenderer))
                r.sharedMaterials = luanet.make_array(Material, {Material(Shader.Find('S')), Material(Shader.Find('S'))})
                mc = lamp:AddComponent('AgentComponent_VLabMatCtrl')
                assert(mc:Init('lab'))
                mc:SetMainColor(1, Color(1, 0, 0, 1), lamp.ownerID, 'Body')
                mc:ChangeFloat1(1, '_Color', 0.25, lamp.ownerID, 'Body')
                mc:ChangeMat2(0, 'Mats/Red', lamp.ownerID, 'Body')
                mc:ChangeTexture3(1, '_BumpMap', 'Tex/Dial', lamp.ownerID, 'Body')
                mc:SetTextureOffset(1, '_BumpMap', Vector2(0.5, 0), lamp.ownerID, 'Body')");
            // SetMainColor makes slot 1 red with alpha 1, then ChangeFloat1 on '_Color' with 0.25
            // replaces only the alpha, so the expected colour is (1, 0, 0, 0.25).
            Assert.Equal(new Color(1, 0, 0, 0.25f), ColorOf(lab, "r", 1));
            // ChangeMat2 on slot 0 swaps in the material registered at 'Mats/Red', which is
            // recognised by the name 'Red' set in the script.
            Assert.Equal("Red", lab.Get("r.materials[0].name"));
            Assert.NotNull(lab.Get("r.materials[1]:GetTexture('_BumpMap')"));
            // SetTextureOffset moved the bump map by 0.5 along x; the 5 is the decimal precision
            // of the comparison.
            Assert.Equal(0.5, lab.Num("r.materials[1]:GetTextureOffset('_BumpMap').x"), 5);
        }

        [Fact]
        public void MatCtrl_SetRender_toggles_and_a_missing_child_changes_nothing()
        {
            using var lab = new Lab();
            lab.Run(@"
                lamp = CreateAgent('Lamp')
                r = lamp:AddChild('Body'):AddComponent(luanet.ctype(MeshRenderer))
                r.sharedMaterial = Material(Shader.Find('S'))
                mc = lamp:AddComponent('AgentComponent_VLabMatCtrl')
                mc:Init('lab')
                first = mc:SetRender(lamp.ownerID, 'Body')
                second = mc:SetRender(lamp.ownerID, 'Body')
                mc:SetMainColor(0, Color(0, 1, 0, 1), lamp.ownerID, 'Nope')");
            // Two back-to-back SetRender calls return false and then true, so each call flips the
            // renderer state it reports.
            Assert.Equal(false, lab.Get("first"));
            Assert.Equal(true, lab.Get("second"));
            // A new Material is white in Unity, so white here means SetMainColor with the unknown
            // child 'Nope' left the Body renderer alone.
            Assert.Equal(Color.white, ColorOf(lab, "r"));
        }

        /// <summary>
        /// Builds an agent with two child renderers A and B, each on its own white material, and a
        /// highlighter bound to the agent, leaving box, ra, rb and hl as Lua globals.
        /// </summary>
        static Lab Box()
        {
            var lab = new Lab();
            lab.Run(@"
                box = CreateAgent('Box')
                ra = box:AddChild('A'):AddComponent(luanet.ctype(MeshRenderer)) ra.sharedMaterial = Material(Shader.Find('S'))
                rb = box:AddChild('B'):AddComponent(luanet.ctype(MeshRenderer)) rb.sharedMaterial = Material(Shader.Find('S'))
                hl = box:AddComponent('AgentComponent_VLabHighlighter')
                hl:Bind(box.ownerID)");
            return lab;
        }

        [Fact]
        public void Highlighter_colours_all_but_the_excluded_child_and_restores_on_off()
        {
            using var lab = Box();
            lab.Run("hl:SetNonHighlighter('B') hl:Highlight(true, Color(1, 1, 0, 1))");
            Assert.Equal(true, lab.Get("hl.highlighted"));
            // Child A takes the opaque yellow, while B, excluded by SetNonHighlighter, stays
            // white.
            Assert.Equal(new Color(1, 1, 0), ColorOf(lab, "ra"));
            Assert.Equal(Color.white, ColorOf(lab, "rb"));
            lab.Run("hl:Highlight(false, Color(1, 1, 0, 1))");
            Assert.Equal(false, lab.Get("hl.highlighted"));
            // Turning highlighting off restores A's original white.
            Assert.Equal(Color.white, ColorOf(lab, "ra"));
        }

        [Fact]
        public void Highlighter_flash_alternates_with_lab_time_and_FlashTime_ends_itself()
        {
            using var lab = Box();
            lab.Run("hl:Flash(true, Color(1, 0, 0, 1), Color(0, 0, 1, 1), 1) Step(0.5)");
            // Half a second into a flash with a last argument of 1, the second colour (blue)
            // shows; the loose 0.9 thresholds allow for blending between the two.
            Assert.True(ColorOf(lab, "ra").b > 0.9f);
            lab.Run("Step(0.5)");
            // Another half second brings back the first colour, red.
            Assert.True(ColorOf(lab, "ra").r > 0.9f);
            lab.Run("hl:Flash(false, Color(1, 0, 0, 1), Color(0, 0, 1, 1), 1)");
            Assert.Equal(Color.white, ColorOf(lab, "ra"));
            // FlashTime's last argument, 0.5, bounds the flash: it is still highlighted at 0.3 s
            // and switched off by 0.6 s, with B restored to white.
            lab.Run("hl:FlashTime(Color(1, 0, 0, 1), Color(0, 0, 1, 1), 1, 0.5) Step(0.3)");
            Assert.Equal(true, lab.Get("hl.highlighted"));
            lab.Run("Step(0.3)");
            Assert.Equal(false, lab.Get("hl.highlighted"));
            Assert.Equal(Color.white, ColorOf(lab, "rb"));
        }

        [Fact]
        public void Highlighter_sub_highlighter_colours_only_its_part()
        {
            using var lab = Box();
            // CreateSubHighlighter returns an id that SubHighlight uses to colour child B alone,
            // leaving A white.
            lab.Run("id = hl:CreateSubHighlighter('B') hl:SubHighlight(id, true, Color(0, 1, 0, 1))");
            Assert.Equal(new Color(0, 1, 0), ColorOf(lab, "rb"));
            Assert.Equal(Color.white, ColorOf(lab, "ra"));
        }

        /// <summary>
        /// Builds a World agent with a child Cube raised to y = 2 and a bound MeshAABB component;
        /// the Cube's mesh, spanning -0.5 to 0.5 on each axis, is added from C# after the Lua setup
        /// because the child exists only then.
        /// </summary>
        static Lab Cube()
        {
            var lab = new Lab();
            lab.Run(@"
                w = CreateAgent('World')
                cube = w:AddChild('Cube')
                cube.transform.position = Vector3(0, 2, 0)
                ab = w:AddComponent('AgentComponent_VLabMeshAABB')
                ab:Bind(w.ownerID)
                calls = {}");
            ((GameObject)lab.Get("cube")).AddComponent<MeshFilter>().sharedMesh = new Mesh
            {
                vertices = new[] { new Vector3(-0.5f, -0.5f, -0.5f), new Vector3(0.5f, 0.5f, 0.5f) }
            };
            return lab;
        }

        [Fact]
        public void MeshAABB_reports_the_bottom_and_calls_back_when_the_box_moves()
        {
            using var lab = Cube();
            // The callback appends the path it receives to the Lua calls table.
            lab.Run("id = ab:Create('Cube', 0.1, function(self, path) calls[#calls + 1] = path end)");
            // The mesh bottom at -0.5 plus the Cube's height of 2 gives a bottom of 1.5.
            Assert.Equal(1.5, lab.Num("ab:GetBottomY(id)"), 5);
            // n records how many calls arrived while the Cube stood still for 0.3 s; moving it to
            // y = 5 must then produce a second call within 0.2 s.
            lab.Run("Step(0.3) n = #calls cube.transform.position = Vector3(0, 5, 0) Step(0.2)");
            Assert.Equal(1, lab.Num("n"));
            Assert.Equal("Cube", lab.Get("calls[2]"));
            // After the move the bottom is 5 - 0.5 = 4.5, so GetBottomY follows the box.
            Assert.Equal(4.5, lab.Num("ab:GetBottomY(id)"), 5);
        }

        [Fact]
        public void MeshAABB_unknown_path_and_id()
        {
            using var lab = Cube();
            // An unknown path makes Create return int.MaxValue, both in the three-argument form
            // and in the form with a second string.
            Assert.Equal(int.MaxValue, lab.Num("ab:Create('Nope', 0.1, nil)"));
            Assert.Equal(int.MaxValue, lab.Num("ab:Create('Cube', 'Nope', 0.1, nil)"));
            // An id that was never handed out reads as a bottom of 0.
            Assert.Equal(0, lab.Num("ab:GetBottomY(12345)"));
        }

        [Fact]
        public void MeshVertsCtrl_reads_and_rewrites_the_child_mesh()
        {
            using var lab = new Lab();
            lab.Run("q = CreateAgent('Q') quad = q:AddChild('Quad') vc = q:AddComponent('AgentComponent_VLabMeshVertsCtrl') vc:Bind(q.ownerID)");
            var start = new[] { new Vector3(0, 0, 0), new Vector3(1, 0, 0), new Vector3(0, 0, 1), new Vector3(1, 0, 1) };
            ((GameObject)lab.Get("quad")).AddComponent<MeshFilter>().sharedMesh = new Mesh { vertices = start, triangles = new[] { 0, 2, 1, 1, 2, 3 } };
            lab.Run("id = vc:Init('Quad')");
            // GetMeshVertices returns the quad's four vertices as they were at Init.
            Assert.Equal(start, (Vector3[])lab.Get("vc:GetMeshVertices(id)"));
            lab.Run("vc:SetMeshVertices(id, {Vector3(0, 1, 0), Vector3(1, 1, 0), Vector3(0, 1, 1), Vector3(1, 1, 1)})");
            Mesh mesh = MeshOf(lab, "quad");
            // Each new vertex is the old one lifted by 1 on y, and the mesh itself now holds them.
            Assert.Equal(start.Select(v => v + Vector3.up), mesh.vertices);
            Assert.Equal(start.Select(v => v + Vector3.up), (Vector3[])lab.Get("vc:GetMeshVertices(id)"));
            // A bounds minimum of y = 1 shows that the bounds were recomputed for the new
            // vertices.
            Assert.Equal(1, mesh.bounds.min.y, 5);
            // The test expects recomputed normals facing +y for this winding; Unity's == on
            // Vector3 tolerates tiny float error.
            Assert.True(mesh.normals[0] == Vector3.up);
            // An unknown id returns nil, which arrives in C# as null.
            Assert.Null(lab.Get("vc:GetMeshVertices(999)"));
        }

        /// <summary>
        /// Builds an agent whose Sponge child holds a flat grid mesh at y = 0, with a bound HaiMian
        /// control initialised on that path.
        /// </summary>
        static Lab Sponge()
        {
            var lab = new Lab();
            lab.Run("s = CreateAgent('S') sp = s:AddChild('Sponge') hm = s:AddComponent('AgentComponent_VLabHaiMianMeshCtrl') hm:Bind(s.ownerID)");
            // Lays out 121 vertices on an 11 by 11 grid, 0.1 apart from -0.5 to 0.5: vertex i sits
            // at x = (i mod 11) / 10 - 0.5 and z = (i div 11) / 10 - 0.5, so index 60 is the
            // centre (0, 0), 61 is x = 0.1, 62 is x = 0.2 and 82 is z = 0.2.
            var verts = Enumerable.Range(0, 121).Select(i => new Vector3(i % 11 / 10f - 0.5f, 0, i / 11 / 10f - 0.5f)).ToArray();
            ((GameObject)lab.Get("sp")).AddComponent<MeshFilter>().sharedMesh = new Mesh { vertices = verts };
            lab.Run("hm:InitMeshPath('Sponge')");
            return lab;
        }

        [Fact]
        public void HaiMian_dents_round_the_press_point_and_resets()
        {
            using var lab = Sponge();
            lab.Run("hm:DeformMesh(Vector3(0, 0, 0), 0.1, 0.3)");
            Vector3[] v = MeshOf(lab, "sp").vertices;
            // Vertex 60 is the press point, pushed down by the full depth of 0.1.
            Assert.Equal(-0.1, v[60].y, 5);
            // Vertex 61 lies 0.1 from the press point, inside the radius of 0.3, so it drops by
            // 0.1 × (1 - 0.1 / 0.3) ≈ 0.0667, a linear falloff.
            Assert.Equal(-0.1 * (1 - 0.1 / 0.3), v[61].y, 4);
            // Vertex 0, the corner at (-0.5, -0.5), lies outside the radius and stays flat.
            Assert.Equal(0, v[0].y);
            lab.Run("hm:ResetMesh()");
            Assert.All(MeshOf(lab, "sp").vertices, p => Assert.Equal(0, p.y));
        }

        [Fact]
        public void HaiMian_square_press_is_flat_inside_the_rectangle_and_negative_sizes_are_rejected()
        {
            using var lab = Sponge();
            // The checks below fit a press of depth 0.05 over a rectangle 0.3 wide in x and 0.5 in
            // z, centred on the point: x = 0.1 is within the half width 0.15, x = 0.2 is not, and
            // z = 0.2 is within the half length 0.25.
            lab.Run("hm:DeformSquareMesh(Vector3(0, 0, 0), 0.05, 0.3, 0.5)");
            Vector3[] v = MeshOf(lab, "sp").vertices;
            Assert.Equal(-0.05, v[61].y, 5);   // x 0.1
            Assert.Equal(0, v[62].y);          // x 0.2
            Assert.Equal(-0.05, v[82].y, 5);   // z 0.2
            // Both calls pass a negative size, so both must be rejected, and the centre keeps the
            // -0.05 from the square press.
            lab.Run("hm:DeformMesh(Vector3(0, 0, 0), 0.1, -1) hm:DeformSquareMesh(Vector3(0, 0, 0), 0.1, -1, 1)");
            Assert.Equal(-0.05, MeshOf(lab, "sp").vertices[60].y, 5);
        }

        [Fact]
        public void SkinnerdMesh_sets_the_blend_shape_weight_and_rejects_bad_paths()
        {
            using var lab = new Lab();
            lab.Run(@"
                mic = CreateAgent('Microscope')
                skin = mic:AddChild('Body'):AddComponent(luanet.ctype(SkinnedMeshRenderer))
                mic:AddChild('Bare')
                sk = mic:AddComponent('AgentComponent_VLabSkinnerdMeshAbility')
                sk:Bind(mic.ownerID)
                id = sk:InitSkinnedMesh('Body')
                sk:SetBlendShapes(id, 1, 60)");
            // SetBlendShapes set blend shape 1 to a weight of 60.
            Assert.Equal(60, lab.Num("skin:GetBlendShapeWeight(1)"), 5);
            // InitSkinnedMesh returns int.MinValue for a missing child, for a child without a
            // SkinnedMeshRenderer, and for a path that is already initialised.
            Assert.Equal(int.MinValue, lab.Num("sk:InitSkinnedMesh('Nope')"));
            Assert.Equal(int.MinValue, lab.Num("sk:InitSkinnedMesh('Bare')"));
            Assert.Equal(int.MinValue, lab.Num("sk:InitSkinnedMesh('Body')"));
        }
    }
}
