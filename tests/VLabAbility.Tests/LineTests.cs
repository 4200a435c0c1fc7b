/*
 * Exercises the line-drawing agent components end to end. Each test builds a fresh Lab and runs a
 * Lua script that creates an agent, then adds, binds and calls one component. It then inspects the
 * Unity objects the script produced. The setup constants (Scope, Wire, Ruler, Bench, Tape, Rig)
 * each add one component, and a test's own script lines are appended after them. Results come back
 * through lab.Get and lab.Num on script variables, or by reading LineRenderer, Mesh, BoxCollider
 * and Text components directly. The mesh checks assume that each ring's vertices are stored
 * together, one ring after another.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using VLabGeneralAbility;
using VLabGeneralAbility.GL_Line;
using Xunit;

namespace VLabAbility.Tests
{
    public class LineTests
    {
        /// <summary>
        /// Compares by distance rather than exact equality. It passes when the two vectors are less
        /// than 1e-4 apart, and prints both when it fails.
        /// </summary>
        static void Near(Vector3 expected, Vector3 actual) => Assert.True((expected - actual).magnitude < 1e-4f, $"{expected} != {actual}");
        /// <summary>
        /// Averages one ring of a tube mesh by skipping ring*sides vertices and summing the next
        /// sides. For ring 1 of an 8-sided tube it averages vertices 8 to 15, so it relies on every
        /// ring being stored as sides consecutive vertices.
        /// </summary>
        static Vector3 Centre(Mesh mesh, int ring, int sides) => mesh.vertices.Skip(ring * sides).Take(sides).Aggregate(Vector3.zero, (s, v) => s + v) / sides;
        /// <summary>
        /// The expression must evaluate to a GameObject, or the cast throws.
        /// </summary>
        static GameObject Go(Lab lab, string expr) => (GameObject)lab.Get(expr);

        [Fact]
        public void LineRenderComp_sets_the_points_widths_and_colours_of_the_child_line()
        {
            using var lab = new Lab();
            // Line L is set up only through the component's calls, so every property asserted
            // below has passed through them.
            lab.Run(@"
                a = CreateAgent('A')
                l = a:AddChild('L')
                lr = a:AddComponent('AgentComponent_VLabLineRenderComp')
                lr:Bind(a.ownerID)
                lr:InitLine('L', 0.1, 0.2, true)
                lr:SetPositions('L', {Vector3(0, 0, 0), Vector3(1, 0, 0), Vector3(1, 1, 0)})
                lr:SetColors('L', Color(1, 0, 0, 1), Color(0, 0, 1, 1))
                lr:SetProperties('L', false, true, 1, 2)");
            var line = Go(lab, "l").GetComponent<LineRenderer>();
            Assert.Equal(3, line.positionCount);
            Near(new Vector3(1, 1, 0), line.GetPosition(2));
            // InitLine's two numbers become the start and end widths, in that order.
            Assert.Equal((0.1f, 0.2f), (line.startWidth, line.endWidth));
            // SetColors' first colour is the start colour, so red (1,0,0,1) is checked at the
            // start.
            Assert.Equal(Color.red, line.startColor);
            // SetProperties' two flags map to useWorldSpace and loop. Its two integers are checked
            // through the enum values they produce.
            Assert.Equal((false, true, LineAlignment.View, LineTextureMode.DistributePerSegment), (line.useWorldSpace, line.loop, line.alignment, line.textureMode));
        }

        /// <summary>
        /// Creates a GLine on the Screen child. The value CreateGLine returns is kept in id and is
        /// later matched against the GLine's instance ID.
        /// </summary>
        const string Scope = @"
            s = CreateAgent('Scope')
            scr = s:AddChild('Screen')
            gl = s:AddComponent('AgentComponent_VLabGLine')
            gl:Bind(s.ownerID)
            id = gl:CreateGLine(s.ownerID, 'Screen')";

        [Fact]
        public void GLine_draws_a_ring_of_the_signal_scaled_shifted_and_dimmed_while_on()
        {
            using var lab = new Lab();
            // Step(0.02) advances the lab once after switching on, so Trace has been filled when
            // it is read.
            lab.Run(Scope + @"
                gl:SetColor(id, Color(1, 0, 0, 1))
                gl:SetBrightness(id, 0.5)
                gl:SetScreenParam(id, Vector2(0.2, 0.3))
                gl:SetEnhance(id, Vector3(2, 1, 1))
                gl:SetOffset(id, Vector3(0.1, 0, 0))
                gl:SetOnOff(id, true)
                Step(0.02)");
            var g = Go(lab, "scr").GetComponent<GLine>();
            // The id is the GLine's instance ID, and the later SetX(id, ...) calls use it to reach
            // this GLine.
            Assert.Equal(g.GetInstanceID(), (int)lab.Num("id"));
            Assert.Equal((Color.red, true), (g.lineColor, g.On_Off));
            // Brightness 0.5 scales all four channels of the red line colour, alpha included, so
            // (1,0,0,1) becomes (0.5,0,0,0.5).
            Assert.Equal(new Color(0.5f, 0, 0, 0.5f), g.DrawColor);
            Assert.Equal(GLine.Samples + 1, g.Trace.Length);
            // Sample 0 lies at x = 0.2 (screen width) × 2 (enhance x) + 0.1 (offset) = 0.5, with y
            // = 0.
            Near(new Vector3(0.5f, 0, 0), g.Trace[0]);
            // A quarter of the way round, the ring's x part is zero and only the 0.1 offset
            // remains. y is the 0.3 screen height times the enhance y of 1.
            Near(new Vector3(0.1f, 0.3f, 0), g.Trace[GLine.Samples / 4]);
        }

        [Fact]
        public void GLine_goes_on_the_entity_named_clamps_the_trace_into_its_borders_and_clears_it_when_off()
        {
            using var lab = new Lab();
            // A second GLine goes on Other's Screen, and scr is reassigned to that child, so the
            // checks read the new GLine. A screen size of 5 lies far outside both borders, so
            // every extreme gets clamped.
            lab.Run(Scope + @"
                o = CreateAgent('Other')
                scr = o:AddChild('Screen')
                id = gl:CreateGLine(o.ownerID, 'Screen')
                gl:SetScreenParam(id, Vector2(5, 5))
                gl:SetXBorder(id, Vector2(-1, 2))
                gl:SetYBorder(id, Vector2(-0.5, 0.5))
                gl:SetOnOff(id, true)
                Step(0.02)");
            var g = Go(lab, "scr").GetComponent<GLine>();
            // The extremes equal the border limits exactly: x in [-1, 2] and y in [-0.5, 0.5].
            Assert.Equal((2f, -1f), (g.Trace.Max(p => p.x), g.Trace.Min(p => p.x)));
            Assert.Equal((0.5f, -0.5f), (g.Trace.Max(p => p.y), g.Trace.Min(p => p.y)));
            // Switching off and stepping once empties Trace rather than keeping the last ring.
            lab.Run("gl:SetOnOff(id, false) Step(0.02)");
            Assert.Empty(g.Trace);
        }

        /// <summary>
        /// Builds a tube through three joints that form two unit-length segments meeting at a right
        /// angle. lid identifies the line for later calls.
        /// </summary>
        const string Wire = @"
            w = CreateAgent('W')
            ld = w:AddComponent('AgentComponent_VLab3DLineDraw')
            ld:Bind(w.ownerID)
            lid = ld:Init(0.01, '', true, 0, 8, '')
            ld:RecalculatePoint({Vector3(0, 0, 0), Vector3(0, 0, 1), Vector3(1, 0, 1)}, lid)";

        [Fact]
        public void LineDraw_builds_a_tube_of_rings_through_the_joints_with_a_collider_per_segment()
        {
            using var lab = new Lab();
            lab.Run(Wire);
            var w = Go(lab, "w.agentObj");
            Mesh mesh = w.GetComponent<MeshFilter>().sharedMesh;
            // One ring of 8 vertices per joint: 3 joints × 8 = 24.
            Assert.Equal(24, mesh.vertices.Length);
            // Each of the 2 segments has 8 quads of 2 triangles with 3 indices each: 2 × 8 × 6 =
            // 96 indices.
            Assert.Equal(2 * 8 * 6, mesh.triangles.Length);
            // Ring 1 is centred on the middle joint, (0,0,1).
            Near(new Vector3(0, 0, 1), Centre(mesh, 1, 8));
            // The first ring surrounds the origin joint, so each vertex's length is the tube
            // radius, 0.01.
            Assert.All(mesh.vertices.Take(8), v => Assert.Equal(0.01f, v.magnitude, 5));
            var cols = w.GetComponentsInChildren<BoxCollider>();
            Assert.Equal(2, cols.Length);
            // The first segment's box spans the tube diameter, 0.02, across and the segment
            // length, 1, along z.
            Near(new Vector3(0.02f, 0.02f, 1), cols[0].size);
            // Reports 2, matching the total length 1 + 1. After the cut in the next test it reads
            // 1.
            Assert.Equal(2, lab.Num("ld:GetEleLineScale(lid)"), 5);
        }

        [Fact]
        public void LineDraw_inserts_after_the_nearest_segment_and_cuts_back_to_the_nearest_joint()
        {
            using var lab = new Lab();
            lab.Run(Wire + @"
                ld:SetColliderTrigger(true, lid)
                insert = ld:GetCurrentNodeInsertIndex(Vector3(0.5, 0, 1.1), lid)
                first = ld:GetCurrentNodeInsertIndex(Vector3(0.1, 0, 0.4), lid)
                cut = ld:CutDownLineWhenBreakAdsorbent(Vector3(0, 0, 0.9), 0, lid)");
            // (0.5,0,1.1) is nearest the second segment, (0,0,1)-(1,0,1), which gives insert index
            // 2. (0.1,0,0.4) is nearest the first segment, which gives 1.
            Assert.Equal((2.0, 1.0), (lab.Num("insert"), lab.Num("first")));
            // Cutting at (0,0,0.9) returns the nearest joint, (0,0,1), and leaves a single unit
            // segment.
            Near(new Vector3(0, 0, 1), (Vector3)lab.Get("cut"));
            Assert.Equal(1, lab.Num("ld:GetEleLineScale(lid)"), 5);
            var col = Assert.Single(Go(lab, "w.agentObj").GetComponentsInChildren<BoxCollider>());
            // The trigger flag was set before the cut and still holds on the collider that remains
            // afterwards.
            Assert.True(col.isTrigger);
            lab.Run("ld:CleanLine(lid)");
            // CleanLine empties the shared mesh while the MeshFilter stays in place.
            Assert.Empty(Go(lab, "w.agentObj").GetComponent<MeshFilter>().sharedMesh.vertices);
        }

        const string Ruler = @"
            Resources.Register('UI/Items/IndicatorLine', GameObject('IndicatorLine'))
            r = CreateAgent('Ruler')
            il = r:AddComponent('AgentComponent_VLabIndicatorLine')
            il:Bind(r.ownerID)";

        [Fact]
        public void IndicatorLine_shows_the_measured_length_in_centimetres_and_follows_the_terminus()
        {
            using var lab = new Lab();
            // Axis 0 and unit 2: the ends are 0.05 apart along x.
            lab.Run(Ruler + "id = il:CreateIndicatorLine('', 0, Vector3(0, 0, 0), Vector3(0.05, 0, 0), Vector3(0, 0, 0), 2)");
            var ind = Go(lab, "r.agentObj").GetComponentInChildren<VLabGeneralAbility.IndicatorLine.IndicatorLine>();
            Assert.Equal(ind.GetInstanceID(), (int)lab.Num("id"));
            // Value is given in centimetres, 0.05 × 100 = 5, and the label shows it followed by
            // cm.
            Assert.Equal(5, ind.Value, 4);
            Assert.Equal("5cm", ind.transform.Find("Text").GetComponent<Text>().text);
            // Moving the terminus to x 0.1 recomputes Value as 10 and moves the LineRenderer's
            // second point with it.
            lab.Run("il:SetTerminus(id, Vector3(0.1, 0, 0))");
            Assert.Equal(10, ind.Value, 4);
            Near(new Vector3(0.1f, 0, 0), ind.GetComponent<LineRenderer>().GetPosition(1));
        }

        [Fact]
        public void IndicatorLine_measures_along_z_in_millimetres_keeps_unset_sizes_and_disposes()
        {
            using var lab = new Lab();
            // Axis 1 takes only the z difference, 0.03 - 0.01 = 0.02, and ignores the 0.5 in x.
            // Unit 1 shows it as 20 mm.
            lab.Run(Ruler + @"
                id = il:CreateIndicatorLine('', 1, Vector3(0, 0, 0.01), Vector3(0.5, 0, 0.03), Vector3(0, 0, 0), 1)
                il:SetText(id, Color(1, 0, 0, 1), Color(0, 0, 1, 1), 24, Vector2(1, 1))");
            var ind = Go(lab, "r.agentObj").GetComponentInChildren<VLabGeneralAbility.IndicatorLine.IndicatorLine>();
            // Before SetLine the LineRenderer still has width 1 and a white colour, so SetText
            // alone leaves the line as it was.
            Assert.Equal((1f, Color.white), (ind.GetComponent<LineRenderer>().startWidth, ind.GetComponent<LineRenderer>().startColor));
            lab.Run("il:SetLine(id, Color(1, 0, 0, 1), Color(0, 0, 1, 1), 0.01)");
            Assert.Equal(20, ind.Value, 3);
            // Part 0 is the text: size x holds the font size 24, and its colour is SetText's first
            // colour.
            Assert.Equal((24, Color.red), (ind.PartSizes[0].x, ind.PartColors[0]));
            // Part 1 is the line: SetLine's width 0.01 lands in size y, while x stays 0 because
            // nothing set it.
            Assert.Equal(new Vector2(0, 0.01f), ind.PartSizes[1]);
            Assert.Equal(24, ind.transform.Find("Text").GetComponent<Text>().fontSize);
            lab.Run("il:DisposeObject(id)");
            // After DisposeObject no IndicatorLine remains under the agent.
            Assert.Null(Go(lab, "r.agentObj").GetComponentInChildren<VLabGeneralAbility.IndicatorLine.IndicatorLine>());
        }

        /// <summary>
        /// Moves Stand to (1,0,0) inside the agent before creating the assistant line on Stand/Aux,
        /// so points in parent space come out shifted by that offset.
        /// </summary>
        const string Bench = @"
            b = CreateAgent('Bench')
            aux = b:AddChild('Stand/Aux')
            b.agentObj.transform:Find('Stand').localPosition = Vector3(1, 0, 0)
            al = b:AddComponent('AgentComponent_VLabAssistantLineCtrl')
            al:Bind(b.ownerID)
            al:CreateAssLine('Stand/Aux', 0, Vector3(0, 90, 0))";

        [Fact]
        public void AssistantLine_joins_the_two_points_in_the_parent_space_and_labels_the_distance()
        {
            using var lab = new Lab();
            lab.Run(Bench + "al:CaculateDistance(Vector3(0, 0, 0), Vector3(0, 0.2, 0), Vector3(0, 0, 0), true)");
            var line = Go(lab, "aux").GetComponent<LineRenderer>();
            // With the flag true, the points are read in the parent's space: (0,0,0) and (0,0.2,0)
            // become (1,0,0) and (1,0.2,0) after Stand's offset.
            Near(new Vector3(1, 0, 0), line.GetPosition(0));
            Near(new Vector3(1, 0.2f, 0), line.GetPosition(1));
            // Distance is measured between the given points, 0.2, and is unaffected by the offset.
            // The label shows it as 0.2.
            Assert.Equal(0.2f, Go(lab, "b.agentObj").GetComponent<AssistantLineCtrl>().Distance, 5);
            Assert.Equal("0.2", Go(lab, "aux").transform.Find("Label").GetComponent<Text>().text);
        }

        [Fact]
        public void AssistantLine_takes_world_points_with_offset_and_hides_its_label()
        {
            using var lab = new Lab();
            // With the flag false, the points are taken as world positions and only the (0,1,0)
            // offset is added to both.
            lab.Run(Bench + @"
                al:CaculateDistance(Vector3(0, 0, 0), Vector3(0.3, 0, 0.4), Vector3(0, 1, 0), false)
                al:SetUIActive(false)");
            var line = Go(lab, "aux").GetComponent<LineRenderer>();
            Near(new Vector3(0, 1, 0), line.GetPosition(0));
            Near(new Vector3(0.3f, 1, 0.4f), line.GetPosition(1));
            // Sides of 0.3 and 0.4 make a 3-4-5 triangle, so the distance is 0.5. The offset moves
            // both ends and leaves the distance unchanged.
            Assert.Equal(0.5f, Go(lab, "b.agentObj").GetComponent<AssistantLineCtrl>().Distance, 5);
            Assert.False(Go(lab, "aux").transform.Find("Label").gameObject.activeSelf);
        }

        /// <summary>
        /// Lays a strip through three collinear points along x. pts receives the stored points
        /// back.
        /// </summary>
        const string Tape = @"
            t = CreateAgent('Timer')
            tape = t:AddChild('Tape')
            zd = t:AddComponent('AgentComponent_VLabDrawZhiDai')
            zd:Bind(t.ownerID)
            zd:Init('Tape', 1, 0.02, 0.001)
            zd:SetAllPosition({Vector3(0, 0, 0), Vector3(0.5, 0, 0), Vector3(1, 0, 0)})
            pts = zd:GetAllPointPosition()";

        [Fact]
        public void DrawZhiDai_lays_a_strip_along_the_points_with_a_collider_per_segment()
        {
            using var lab = new Lab();
            lab.Run(Tape);
            // The points come back in the order they were given.
            Assert.Equal(new[] { Vector3.zero, new Vector3(0.5f, 0, 0), Vector3.right }, (Vector3[])lab.Get("pts"));
            var tape = Go(lab, "tape");
            Vector3[] v = tape.GetComponent<MeshFilter>().sharedMesh.vertices;
            // Four vertices per point: 3 × 4 = 12. The 8 vertices for two points in the last test
            // match the same ratio.
            Assert.Equal(12, v.Length);
            Assert.Equal((0f, 1f), (v.Min(p => p.x), v.Max(p => p.x)));
            // The width, 0.02, spans z and the thickness, 0.001, spans y, while the strip runs
            // along x.
            Assert.Equal(0.02f, v.Max(p => p.z) - v.Min(p => p.z), 5);
            Assert.Equal(0.001f, v.Max(p => p.y) - v.Min(p => p.y), 5);
            // One collider per segment, so 3 points give 2.
            Assert.Equal(2, tape.GetComponentsInChildren<BoxCollider>().Length);
        }

        [Fact]
        public void DrawZhiDai_switches_its_colliders_and_clears_the_tape()
        {
            using var lab = new Lab();
            // SetColliderState(false) disables the colliders without removing them.
            // SetChangeSize's second number, 0.04, becomes each collider's x size.
            lab.Run(Tape + "zd:SetColliderState(false) zd:SetChangeSize(1, 0.04, 0.001)");
            var cols = Go(lab, "tape").GetComponentsInChildren<BoxCollider>();
            Assert.All(cols, c => Assert.False(c.enabled));
            Assert.Equal(0.04f, cols[0].size.x, 5);
            // ClearPosition removes the points, the mesh vertices and the colliders together.
            lab.Run("zd:ClearPosition()");
            Assert.Equal(0, lab.Num("zd:GetAllPointPosition().Length"));
            Assert.Empty(Go(lab, "tape").GetComponent<MeshFilter>().sharedMesh.vertices);
            Assert.Empty(Go(lab, "tape").GetComponentsInChildren<BoxCollider>());
        }

        [Fact]
        public void DrawZhiDai_set_again_with_fewer_points_lays_only_the_new_strip()
        {
            using var lab = new Lab();
            // The two new points replace the three old ones, so nothing from the first strip is
            // left in the mesh.
            lab.Run(Tape + "zd:SetAllPosition({Vector3(2, 0, 0), Vector3(3, 0, 0)})");
            Vector3[] v = Go(lab, "tape").GetComponent<MeshFilter>().sharedMesh.vertices;
            Assert.Equal(8, v.Length);
            Assert.Equal((2f, 3f), (v.Min(p => p.x), v.Max(p => p.x)));
        }

        /// <summary>
        /// Gives Pipe a MeshFilter to hold the tube and adds two markers, P1 at the origin and P2
        /// at (1,0,0). The tests move P2 to see whether the pipe follows.
        /// </summary>
        const string Rig = @"
            rig = CreateAgent('Rig')
            pipe = rig:AddChild('Pipe')
            pipe:AddComponent(luanet.ctype(MeshFilter))
            rig:AddChild('P1')
            p2 = rig:AddChild('P2')
            p2.transform.localPosition = Vector3(1, 0, 0)
            bp = rig:AddComponent('AgentComponent_VLabBezierPipeCtrl')
            bp:Bind(rig.ownerID)";

        [Fact]
        public void BezierPipe_rebuilds_the_tube_between_the_markers_when_updated()
        {
            using var lab = new Lab();
            // Ten steps give 11 rings of 8 vertices, and the first ring shows the radius, 0.05.
            // The final true lets UpdateMesh rebuild after P2 moves to (2,0,0).
            lab.Run(Rig + @"
                id = bp:Init('', 'Pipe', 'P1', 'P2', Vector3(0, 1, 0), Vector3(0, 1, 0), 0.3, 10, 8, 0.05, true)
                p2.transform.localPosition = Vector3(2, 0, 0)
                bp:UpdateMesh(id)");
            Mesh mesh = Go(lab, "pipe").GetComponent<MeshFilter>().sharedMesh;
            Assert.Equal(11 * 8, mesh.vertices.Length);
            Near(Vector3.zero, Centre(mesh, 0, 8));
            Near(new Vector3(2, 0, 0), Centre(mesh, 10, 8));
            // The midpoint matches a cubic Bezier whose inner control points sit 0.3 along (0,1,0)
            // from each end. That gives y = 0.375 × 0.3 + 0.375 × 0.3 = 0.225 and x = 0.375 × 2 +
            // 0.125 × 2 = 1.
            Near(new Vector3(1, 0.225f, 0), Centre(mesh, 5, 8));
            Assert.All(mesh.vertices.Take(8), v => Assert.Equal(0.05f, v.magnitude, 4));
        }

        [Fact]
        public void BezierPipe_refuses_bad_steps_and_a_second_pipe_and_ignores_updates_when_fixed()
        {
            using var lab = new Lab();
            // 101 steps are rejected. A nil first argument still creates a pipe, and a second Init
            // on the same component is refused.
            lab.Run(Rig + @"
                bad = bp:Init('', 'Pipe', 'P1', 'P2', Vector3(0, 1, 0), Vector3(0, 1, 0), 0.3, 101, 8, 0.05, false)
                id = bp:Init(nil, 'Pipe', 'P1', 'P2', Vector3(0, 1, 0), Vector3(0, 1, 0), 0.3, 4, 8, 0.05, false)
                again = bp:Init('', 'Pipe', 'P1', 'P2', Vector3(0, 1, 0), Vector3(0, 1, 0), 0.3, 4, 8, 0.05, false)
                p2.transform.localPosition = Vector3(2, 0, 0)
                bp:UpdateMesh(id)");
            // Both refusals are reported as int.MinValue rather than as an error.
            Assert.Equal((double)int.MinValue, lab.Num("bad"));
            Assert.Equal((double)int.MinValue, lab.Num("again"));
            // With the last flag false, UpdateMesh leaves the pipe as built: ring 4, the end of a
            // 4-step pipe, is still at P2's old position (1,0,0).
            Near(new Vector3(1, 0, 0), Centre(Go(lab, "pipe").GetComponent<MeshFilter>().sharedMesh, 4, 8));
        }
    }
}
