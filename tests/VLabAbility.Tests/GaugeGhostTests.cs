/*
 * Tests the liquid-column pressure gauge by deforming a hand-built mesh, and the ghost-effect
 * component by inspecting the copies it creates. Gauge builds an agent in Lua, then attaches from
 * C# a mesh of eight vertices forming two columns, and Heights reads their y values back in vertex
 * order. Cart builds an agent at world (10,0,0) whose Body child has an empty mesh and a renderer,
 * so each ghost test can check where the copies land and what they share.
 */
using System.Linq;
using UnityEngine;
using VLabGeneralAbility;
using Xunit;

namespace VLabAbility.Tests
{
    public class GaugeGhostTests
    {
        // 两根液柱：左臂 x 0..1，右臂 x 2..3，高 0..1
        static Lab Gauge()
        {
            // Empty gets no mesh and supplies the failing case for InitYaQiangJi. In the mesh
            // below, vertices 0-3 form the left column and 4-7 the right one; 2, 3, 6 and 7 are
            // the tops at y 1.
            var lab = new Lab();
            lab.Run(@"
                gauge = CreateAgent('Gauge')
                liquid = gauge:AddChild('Liquid')
                gauge:AddChild('Empty')
                yq = gauge:AddComponent('AgentComponent_VLabYaQiangJiCtrl')
                assert(yq:Bind(gauge.ownerID))");
            ((GameObject)lab.Get("liquid")).AddComponent<MeshFilter>().sharedMesh = new Mesh
            {
                vertices = new[] { new Vector3(0, 0, 0), new Vector3(1, 0, 0), new Vector3(0, 1, 0), new Vector3(1, 1, 0),
                                   new Vector3(2, 0, 0), new Vector3(3, 0, 0), new Vector3(2, 1, 0), new Vector3(3, 1, 0) }
            };
            return lab;
        }

        /// <summary>
        /// Heights come back in the same vertex order as in Gauge, so expected arrays list left
        /// bottoms, left tops, right bottoms, then right tops.
        /// </summary>
        static float[] Heights(Lab lab) =>
            ((GameObject)lab.Get("liquid")).GetComponent<MeshFilter>().mesh.vertices.Select(v => v.y).ToArray();

        [Fact]
        public void YaQiangJi_press_lowers_the_left_surface_and_raises_the_right_by_a_quarter_of_H()
        {
            using var lab = Gauge();
            lab.Run("id = yq:InitYaQiangJi('Liquid') yq:SetPress(id, 0.5)");
            // q comes from the YaQiangJiCtrl that InitYaQiangJi put on the liquid. Only the four
            // tops move: the left ones down by q and the right ones up by q. For example, if H
            // were 0.4, then q would be 0.1, the left tops 0.9 and the right tops 1.1.
            float q = ((GameObject)lab.Get("liquid")).GetComponent<YaQiangJiCtrl>().H / 4;
            float[] expected = { 0, 0, 1 - q, 1 - q, 0, 0, 1 + q, 1 + q };
            Assert.All(Heights(lab).Zip(expected), p => Assert.Equal(p.Second, p.First, 5));
            // A press of 0 must restore the original heights exactly, with no tolerance.
            lab.Run("yq:SetPress(id, 0)");
            Assert.Equal(new float[] { 0, 0, 1, 1, 0, 0, 1, 1 }, Heights(lab));
        }

        [Fact]
        public void YaQiangJi_without_a_mesh_gives_MinValue_and_a_press_past_1_is_ignored()
        {
            using var lab = Gauge();
            // The int.MinValue failure code comes back from Lua as a long, hence the cast on the
            // expected value.
            Assert.Equal((long)int.MinValue, lab.Get("yq:InitYaQiangJi('Empty')"));
            Assert.Equal((long)int.MinValue, lab.Get("yq:InitYaQiangJi(nil)"));   // 根物体也没有网格
            // A press of 1.5 must leave every vertex where it started.
            lab.Run("id = yq:InitYaQiangJi('Liquid') yq:SetPress(id, 1.5)");
            Assert.Equal(new float[] { 0, 0, 1, 1, 0, 0, 1, 1 }, Heights(lab));
        }

        static Lab Cart()
        {
            var lab = new Lab();
            lab.Run(@"
                cart = CreateAgent('Cart')
                cart.agentObj.transform.position = Vector3(10, 0, 0)
                body = cart:AddChild('Body')
                body:AddComponent(luanet.ctype(MeshFilter)).sharedMesh = Mesh()
                body:AddComponent(luanet.ctype(MeshRenderer))
                gt = cart:AddComponent('AgentComponent_VLabGhostTrack')
                gt:Init()");
            return lab;
        }

        [Fact]
        public void GhostTrack_creates_a_rim_coloured_copy_of_the_mesh_at_the_given_world_point()
        {
            using var lab = Cart();
            // Ghost g is parented under Body and placed at world (1,2,3). Its renderer must be
            // coloured red and share Body's own mesh instance rather than a copy.
            lab.Run("id = gt:CreateEffect('g', cart.ownerID, 'Body', true, Vector3(1, 2, 3), Color.red, '', 0)");
            var body = (GameObject)lab.Get("body");
            Transform g = body.transform.Find("g");
            Assert.Equal(new Vector3(1, 2, 3), g.position);
            var piece = g.GetComponentInChildren<MeshRenderer>();
            Assert.Equal(Color.red, piece.sharedMaterial.color);
            Assert.Same(body.GetComponent<MeshFilter>().sharedMesh, piece.GetComponent<MeshFilter>().sharedMesh);
        }

        [Fact]
        public void GhostTrack_second_ghost_copies_only_the_entity_at_its_pose_with_the_rim_in_slot_matIndex()
        {
            using var lab = Cart();
            // g1 goes under Body first. g2 has an empty child name and a false flag, so it lands
            // under the cart root at the cart's own position (10,0,0), not at Vector3.zero, and
            // 'TransparentFX' puts it on layer 1.
            lab.Run(@"
                body:GetComponent(luanet.ctype(MeshRenderer)).sharedMaterial = Material(Shader.Find('Standard'))
                gt:CreateEffect('g1', cart.ownerID, 'Body', true, Vector3(1, 2, 3), Color.red, '', 0)
                gt:CreateEffect('g2', cart.ownerID, '', false, Vector3.zero, Color.blue, 'TransparentFX', 1)");
            Transform g2 = ((GameObject)lab.Get("cart.agentObj")).transform.Find("g2");
            Assert.Equal(new Vector3(10, 0, 0), g2.position);
            Assert.Equal(1, g2.gameObject.layer);
            // Single() requires exactly one renderer under g2, so the g1 ghost already under Body
            // was not copied. The rim material fills slot 1, after Body's Standard material, and
            // takes the blue colour.
            var mats = g2.GetComponentsInChildren<MeshRenderer>().Single().sharedMaterials;
            Assert.Equal(new[] { "Standard", "VLab/GhostRim" }, mats.Select(m => m.name));
            Assert.Equal(Color.blue, mats[1].color);
        }

        [Fact]
        public void GhostTrack_reparents_hides_scales_and_disposes_ghosts_by_id()
        {
            using var lab = Cart();
            // Top sits at local (0,5,0) under the shelf, yet reparenting a there must keep its
            // world position (1,2,3). SetAllScale must reach both ghosts, including the hidden b.
            // DisposeEffect removes only the named ghost; DisposeAllEffect removes the rest.
            lab.Run(@"
                shelf = CreateAgent('Shelf')
                shelf:AddChild('Top').transform.localPosition = Vector3(0, 5, 0)
                a = gt:CreateEffect('a', cart.ownerID, '', true, Vector3(1, 2, 3), Color.red, '', 0)
                b = gt:CreateEffect('b', cart.ownerID, '', false, Vector3.zero, Color.red, '', 0)
                gt:SetParentObj(a, shelf.ownerID, 'Top')
                gt:HideEffect(b)
                gt:SetAllScale(Vector3(2, 2, 2))");
            var cart = ((GameObject)lab.Get("cart.agentObj")).transform;
            var top = ((GameObject)lab.Get("shelf.agentObj")).transform.Find("Top");
            Transform a = top.Find("a"), b = cart.Find("b");
            Assert.Equal(new Vector3(1, 2, 3), a.position);
            Assert.False(b.gameObject.activeSelf);
            Assert.Equal(new Vector3(2, 2, 2), a.localScale);
            Assert.Equal(new Vector3(2, 2, 2), b.localScale);
            lab.Run("gt:ShowEffect(b) gt:DisposeEffect(a)");
            Assert.True(b.gameObject.activeSelf);
            Assert.Null(top.Find("a"));
            Assert.NotNull(cart.Find("b"));
            lab.Run("gt:DisposeAllEffect()");
            Assert.Null(cart.Find("b"));
        }
    }
}
