/*
 * Checks the line, field, sound, plug, dot-timer and force-arrow components through Lua chunks run
 * in the lab. Shared scenes sit in constants: Rope, Motor, Plugs and Block. Each test appends its
 * own calls to one of them. Results are read back from meshes, LineRenderers, materials,
 * AudioSources and Lua logs, and the expected values are traced from the given rates, times and
 * distances. Helpers such as Verts, Line and Arrow locate the generated objects by name.
 */
using System.Linq;
using UnityEngine;
using VLabGeneralAbility;
using Xunit;

namespace VLabAbility.Tests
{
    public class WireFieldTests
    {
        // 沿 x 的 1 m 长线：11 个截面，每截面两个顶点
        const string Rope = @"
            rope = CreateAgent('Rope')
            mf = rope.agentObj:AddComponent(luanet.ctype(MeshFilter))
            m = Mesh()
            local t = {}
            for i = 0, 10 do t[#t + 1] = Vector3(i * 0.1, 0, -0.01) t[#t + 1] = Vector3(i * 0.1, 0, 0.01) end
            m.vertices = luanet.make_array(Vector3, t)
            mf.sharedMesh = m
            ll = rope:AddComponent('AgentComponent_VLabLongLineAbility')
            ll:Bind(rope.ownerID)
            id = ll:Init('', 'x', 1)";

        /// <summary>
        /// Reading mf.mesh, rather than sharedMesh, returns the instance mesh the component writes
        /// its offsets into.
        /// </summary>
        static Vector3[] Verts(Lab lab) => (Vector3[])lab.Get("mf.mesh.vertices");

        [Fact]
        public void LongLine_shakes_the_line_across_from_its_hand_and_rests_it_on_stop()
        {
            using var lab = new Lab();
            // Shakes hand 0 with the arguments 0.1 and 1, then lets 0.6 s pass so the motion is
            // well under way.
            lab.Run(Rope + " ll:SetHandOfLineShock(id, 0, 0.1, 1) ll:StartZhenDong(id) Step(0.6)");
            Vector3[] v = Verts(lab);
            Assert.Contains(v, p => Mathf.Abs(p.y) > 0.01f);
            // Displacement must stay within the 0.1 amplitude and run only along y. The two
            // vertices of each section keep their z of ±0.01.
            Assert.All(v, p => Assert.True(Mathf.Abs(p.y) <= 0.1f + 1e-5f && p.z != 0 && Mathf.Abs(p.z) == 0.01f));
            // The hand at index 0 shakes along world up.
            Assert.Equal(Vector3.up, (Vector3)lab.Get("ll:GetHandofDiection(id, 0)"));
            // The hand's y position matches the first vertex, the x = 0 end of the line.
            Assert.Equal(v[0].y, ((Vector3)lab.Get("ll:GetHandofPosition(id, 0)")).y, 5);
            lab.Run("ll:StopZhenDong(id)");
            // Stopping returns every vertex to y = 0 at once, with no step needed.
            Assert.All(Verts(lab), p => Assert.Equal(0, p.y));
        }

        [Fact]
        public void LongLine_wave_front_travels_at_its_speed_and_a_bad_axis_is_refused()
        {
            using var lab = new Lab();
            // The extra arguments give a travelling wave at 0.5 m/s, so after 1 s its front is at
            // x = 0.5.
            lab.Run(Rope + " ll:SetHandOfLineShock(id, 0, 0.1, 1, true, 0.5) ll:StartZhenDong(id) Step(1)");
            Vector3[] v = Verts(lab);
            Assert.NotEqual(0, v[2 * 4].y);   // x = 0.4 < 0.5 m：波已到
            Assert.Equal(0, v[2 * 6].y);      // x = 0.6：未到
            // The point at 0.5 along the 1 m x axis lies at (0.5, 0, 0).
            lab.Run("ll:SetAnyPosition(id, 0.5)");
            Assert.Equal(new Vector3(0.5f, 0, 0), (Vector3)lab.Get("ll:GetAnyPosition(id)"));
            // Only named axes are accepted. 'w' makes Init fail with int.MinValue.
            Assert.Equal(int.MinValue, lab.Num("ll:Init('', 'w', 1)"));
        }

        /// <summary>
        /// Field lines are children named FieldLine followed by their index.
        /// </summary>
        static LineRenderer Line(Lab lab, string go, int i) =>
            ((GameObject)lab.Get(go)).transform.Find("FieldLine" + i).GetComponent<LineRenderer>();

        [Fact]
        public void ElectricLine_traces_a_radial_line_from_a_point_charge_at_the_lua_step()
        {
            using var lab = new Lab();
            lab.Run(@"
                c = CreateAgent('Charge')
                el = c:AddComponent('AgentComponent_VLabElectricLineCtrl')
                el:Bind(c.ownerID)
                id = el:CreateElectric('', 0.01, 0.02)
                el:DrawElectrofield(id, {Vector3(0.1, 0, 0)}, 20, 0.05)");
            LineRenderer line = Line(lab, "c.agentObj", 0);
            // With one lone charge at the origin, the line runs straight out along +x in 0.05
            // steps, giving 0.1 + 0.05 × i for 20 points.
            Assert.Equal(20, line.positionCount);
            for (int i = 0; i < 20; i++)
                Assert.True(new Vector3(0.1f + 0.05f * i, 0, 0) == line.GetPosition(i));
            Assert.Equal(0.01f, line.startWidth);
            Assert.Equal(0.02f, line.transform.Find("Arrow").GetComponent<LineRenderer>().startWidth);
        }

        [Fact]
        public void ElectricLine_runs_from_plus_to_minus_probe_reports_the_gap_and_fades_out()
        {
            using var lab = new Lab();
            // Plus at x = -0.2 and Minus at x = 0.2 form a dipole. The line starts just beside
            // Plus and has up to 50 points of 0.02.
            lab.Run(@"
                c = CreateAgent('Dipole')
                c:AddChild('Plus').transform.localPosition = Vector3(-0.2, 0, 0)
                c:AddChild('Minus').transform.localPosition = Vector3(0.2, 0, 0)
                el = c:AddComponent('AgentComponent_VLabElectricLineCtrl')
                el:Bind(c.ownerID)
                id = el:CreateElectric(nil, 0.01, 0.02)
                el:InitTouPiXie(id, {'Plus', 'Minus'})
                log = {}
                el:SetOnXSDCXChange(id, function(self, gap) log[#log + 1] = 'change ' .. string.format('%.2f', gap) end)
                el:SetOnXSCGXChange(id, function(self, gap) log[#log + 1] = 'stable ' .. string.format('%.2f', gap) end)
                el:DrawElectrofield(id, {Vector3(-0.18, 0.01, 0)}, 50, 0.02)
                Step(0.02)");
            LineRenderer line = Line(lab, "c.agentObj", 0);
            // The line must end within 0.03 of the Minus pole.
            Assert.True(Vector3.Distance(line.GetPosition(line.positionCount - 1), new Vector3(0.2f, 0, 0)) < 0.03f);
            lab.Run("el:SetDistance(id, 0.3) Step(0.06)");
            // One change and then one stable report must come for the new gap of 0.30, and nothing
            // else.
            Assert.Equal("change 0.30|stable 0.30", lab.Get("table.concat(log, '|')"));
            lab.Run("el:Hide(id, 1) Step(0.5)");
            // Halfway through the 1 s fade the alpha is 0.5, checked to one decimal place.
            Assert.Equal(0.5f, Line(lab, "c.agentObj", 0).startColor.a, 1);
            lab.Run("Step(0.6)");
            // After 1.1 s in total the fade is over and the line renderer is turned off.
            Assert.False(Line(lab, "c.agentObj", 0).enabled);
        }

        [Fact]
        public void ELineCurrent_scrolls_the_wire_texture_once_the_current_is_applied()
        {
            using var lab = new Lab();
            lab.Run(@"
                c = CreateAgent('Circuit')
                r = c:AddChild('Wire'):AddComponent(luanet.ctype(MeshRenderer))
                r.sharedMaterial = Material(Shader.Find('Standard'))
                cur = c:AddComponent('AgentComponent_VLabELineCurrentCtrl')
                cur:Bind(c.ownerID)
                cur:InitPath('Wire')
                cur:SetMatTilling(8)
                cur:SetCurrentDir(-2)
                Step(0.2)");
            // Before UpdateCurrentStatus is called the texture offset stays at 0, even though a
            // direction was set.
            Assert.Equal(0, lab.Num("r.material.mainTextureOffset.x"));
            lab.Run("cur:UpdateCurrentStatus() Step(0.2)");
            // Once applied, direction -2 over 0.2 s moves the offset by -2 × 0.2 = -0.4. The
            // tiling of 8 becomes the texture scale.
            Assert.Equal(-0.4, lab.Num("r.material.mainTextureOffset.x"), 4);
            Assert.Equal(8, lab.Num("r.material.mainTextureScale.x"));
        }

        /// <summary>
        /// The registered clip has 88200 mono samples at 44100 Hz, which makes it 2 s long. It is
        /// loaded into the source named 'hum' on the root object.
        /// </summary>
        const string Motor = @"
            Resources.Register('Sound/buzz', AudioClip.Create('buzz', 88200, 1, 44100, false))
            m = CreateAgent('Motor')
            s = m:AddComponent('AgentComponent_VLabEleSoundCtrl')
            s:Bind(m.ownerID)
            s:AddAudioSource('hum', '')
            s:LoadAudioClip('hum', 'Sound', 'buzz')";

        [Fact]
        public void EleSound_plays_the_loaded_clip_of_a_named_source()
        {
            using var lab = new Lab();
            // Status 1 plays the clip.
            lab.Run(Motor + " s:SetAudioPlayStatus('hum', 1) s:SetAudioVolume('hum', 0.3) Step(0.5)");
            Assert.Equal(true, lab.Get("s:AudioIsPlaying('hum')"));
            Assert.Equal(2, lab.Num("s:GetAudioLength('hum')"));
            Assert.Equal(44100, lab.Num("s:GetAudioFrequency('hum')"));
            // 0.5 s at normal pitch is 0.5 × 44100 = 22050 samples, with a small tolerance.
            Assert.InRange(lab.Num("s:GetTimeSamples('hum')"), 22050 - 5, 22050 + 5);
            Assert.Equal(0.3f, ((GameObject)lab.Get("m.agentObj")).GetComponent<AudioSource>().volume);
        }

        [Fact]
        public void EleSound_pauses_stops_loops_and_ends_a_clip()
        {
            using var lab = new Lab();
            // Status 2 pauses. At pitch 2, 0.5 s plays 1 s of clip before the pause, and the next
            // 0.5 s must add nothing.
            lab.Run(Motor + " s:SetAudioPitch('hum', 2) s:SetAudioPlayStatus('hum', 1) Step(0.5) s:SetAudioPlayStatus('hum', 2) Step(0.5)");
            Assert.Equal(false, lab.Get("s:AudioIsPlaying('hum')"));
            Assert.InRange(lab.Num("s:GetTimeSamples('hum')"), 44100 - 5, 44100 + 5);
            lab.Run("s:SetAudioPlayStatus('hum', 0)");
            // Status 0 stops the source and rewinds it to sample 0.
            Assert.Equal(0, lab.Num("s:GetTimeSamples('hum')"));
            lab.Run("s:AudioDefaultSetting('hum', true) s:SetAudioPlayStatus('hum', 1) Step(1.5)");
            Assert.Equal(true, lab.Get("s:AudioIsPlaying('hum')"));
            // With looping on and pitch still 2, 1.5 s plays 3 s of the 2 s clip, which wraps to 1
            // s, or 44100 samples.
            Assert.InRange(lab.Num("s:GetTimeSamples('hum')"), 44100 - 5, 44100 + 5);
            lab.Run("s:AudioDefaultSetting('hum', false) Step(1)");
            // With looping off, pitch 2 needs only 0.5 s to play the last second of the clip, so
            // after 1 s playback has ended.
            Assert.Equal(false, lab.Get("s:AudioIsPlaying('hum')"));
            lab.Run("s:RemoveAudioSource('hum')");
            // Removing the named source takes the AudioSource component off the agent.
            Assert.Null(((GameObject)lab.Get("m.agentObj")).GetComponent<AudioSource>());
        }

        /// <summary>
        /// Post P sits at the origin. Plug A starts at x = -1, and ids[1] is plug B. The absorb log
        /// records which plug was absorbed and whether the post was P.
        /// </summary>
        const string Plugs = @"
            import('VLabAbility', 'VLabGeneralAbility')
            board = CreateAgent('Board')
            board:AddChild('Post/Nut') board:AddChild('Post/Coil')
            lp = board:AddComponent('AgentComponent_VLabLeap')
            lp:Bind(board.ownerID)
            P = lp:CreateLeap('Post', 'Post/Nut', 'Post/Coil', 0, false)
            wire = CreateAgent('Wire')
            A = wire:AddChild('A') B = wire:AddChild('B')
            A.transform.position = Vector3(-1, 0, 0)
            dx = wire:AddComponent('AgentComponent_VLabDaoXianTou')
            dx:Bind(wire.ownerID)
            ids = dx:CreatePair('A', 'B')
            log = {}
            dx:SetAbsorbCallback(function(self, node, post) log[#log + 1] = 'absorb' .. (node == ids[1] and 'B' or 'A') .. (post == P and 'P' or '?') end)
            dx:SetUnAbsorbCallback(function(self, node, post) log[#log + 1] = 'off' end)
            dx:SetAbsorbFailCallback(function(self, node, post) log[#log + 1] = 'fail' end)";

        [Fact]
        public void DaoXianTou_snaps_a_plug_onto_a_binding_post()
        {
            using var lab = new Lab();
            // B is placed away from the post so the snap can be seen.
            lab.Run(Plugs + " B.transform.position = Vector3(1, 2, 3) ok = dx:DirectAbsorb(ids[1], P)");
            Assert.Equal(true, lab.Get("ok"));
            Assert.Equal("absorbBP", lab.Get("table.concat(log, '|')"));
            // Absorbing moves B onto the post at the origin.
            Assert.True(Vector3.zero == (Vector3)lab.Get("B.transform.position"));
            Assert.Equal(1, lab.Num("lp:GetConnectedDaoXianTou(P).Count"));
            // An unknown post ID is refused.
            Assert.Equal(false, lab.Get("dx:DirectAbsorb(ids[1], P + 1000)"));
        }

        [Fact]
        public void DaoXianTou_dropped_plug_snaps_in_range_fails_in_the_hint_ring_and_unplugs_when_dragged()
        {
            using var lab = new Lab();
            // The three drops are at 0.03, inside the 0.05 snap range; at 0.1, inside the 0.2 hint
            // ring only; and at 0.5, outside both.
            lab.Run(Plugs + @"
                dx.DetectRange = 0.2 dx.DetectAbsorbRange = 0.05
                dx:StartDetect(ids[0]) A.transform.position = Vector3(0.03, 0, 0) Step(0.02) dx:StopDetect(ids[0])
                dx:StartDetect(ids[0]) A.transform.position = Vector3(0.1, 0, 0) Step(0.02) dx:StopDetect(ids[0])
                dx:StartDetect(ids[0]) A.transform.position = Vector3(0.5, 0, 0) Step(0.02) dx:StopDetect(ids[0])");
            // The first drop snaps A. Dragging it away unplugs it ('off'), and dropping it in the
            // ring fails. The far drop logs nothing.
            Assert.Equal("absorbAP|off|fail", lab.Get("table.concat(log, '|')"));
            // Once unplugged, A is parented under the Wire agent again.
            Assert.Equal("Wire", lab.Get("A.transform.parent.name"));
            Assert.Equal(0, lab.Num("lp:GetConnectedDaoXianTou(P).Count"));
        }

        [Fact]
        public void DaPoint_drops_dots_on_the_tape_at_its_rate()
        {
            using var lab = new Lab();
            // The tape's box is 0.1 high, centred at y = -0.55, so its top face is at y = -0.5. A
            // check distance of 1 from the origin straight down reaches it.
            lab.Run(@"
                tape = GameObject('Tape')
                tape.transform.position = Vector3(0, -0.55, 0)
                tape:AddComponent(luanet.ctype(BoxCollider)).size = Vector3(1, 0.1, 1)
                timer = CreateAgent('Timer')
                timer:AddChild('Needle')
                dp = timer:AddComponent('AgentComponent_VLabDaPointAbility')
                dp:Bind(timer.ownerID)
                dp:Init('Needle', 50, 0, 1, 0)
                dp:SetCheckDistance(1)
                n = 0
                dp:SetBegintCallBack(function() n = n + 1 end)
                dp:SetEndCallBack(function() n = n + 10 end)
                dp:PlayDaPoint(Vector3(0, 0, 0), Vector3(0, -1, 0))
                Step(1)
                dp:StopDaPoint()
                Step(1)");
            // The begin callback adds 1 and the end callback adds 10, so 11 means each ran exactly
            // once.
            Assert.Equal(11, lab.Num("n"));
            var dots = ((GameObject)lab.Get("tape")).GetComponentsInChildren<Transform>().Where(t => t.name == "DaPoint").ToList();
            // One second at the rate of 50 leaves 50 dots. The second after Stop adds none.
            Assert.Equal(50, dots.Count);
            Assert.All(dots, d => Assert.Equal(-0.5f, d.position.y, 4));
        }

        /// <summary>
        /// Point C is 0.5 above the block. The force table gives, in order, style, point path,
        /// name, width, colour and vector.
        /// </summary>
        const string Block = @"
            b = CreateAgent('Block')
            b:AddChild('C').transform.localPosition = Vector3(0, 0.5, 0)
            fd = b:AddComponent('AgentComponent_VLabForceDrawer')
            fd:Bind(b.ownerID)
            fd:Init()
            s = fd:CreateForceSystem(b.ownerID, '', Vector3(0, 0, 0))
            f = fd:CreateForce(s, {'FULL', 'C', 'F1', 1, Color.red, Vector3(1, 0, 0)})";

        /// <summary>
        /// Returns null when no child has that path, which the tests use after destroying forces.
        /// </summary>
        static LineRenderer Arrow(Lab lab, string path) =>
            ((GameObject)lab.Get("b.agentObj")).transform.Find(path)?.GetComponent<LineRenderer>();

        [Fact]
        public void ForceDrawer_draws_a_force_arrow_from_its_point()
        {
            using var lab = new Lab();
            lab.Run(Block);
            Assert.NotEqual(-1, lab.Num("f"));
            LineRenderer line = Arrow(lab, "C/F1");
            // The arrow runs in world space from C at (0, 0.5, 0) to C plus the force vector (1,
            // 0, 0).
            Assert.True(new Vector3(0, 0.5f, 0) == line.transform.TransformPoint(line.GetPosition(0)));
            Assert.True(new Vector3(1, 0.5f, 0) == line.transform.TransformPoint(line.GetPosition(1)));
            Assert.Equal(Color.red, line.startColor);
            Assert.Equal(Color.red, line.sharedMaterial.color);
            Assert.Equal(1, line.startWidth);
            // The 'FULL' style stretches the texture along the line.
            Assert.Equal(LineTextureMode.Stretch, line.textureMode);
        }

        [Fact]
        public void ForceDrawer_adds_a_resultant_restyles_and_destroys_forces()
        {
            using var lab = new Lab();
            lab.Run(Block + @"
                g = fd:CreateForce(s, {'DASH', '', 'G', 0.5, Color.blue, Vector3(0, -2, 0)})
                r = fd:CalculateResultantForce(s, f, g, {'FULL', 'C', 'R', 2, Color.white, Vector3(0, 0, 0)})
                fd:ChangeLineType(r, 1)");
            // The 'DASH' style tiles the texture, and an empty path puts G directly under the
            // block.
            Assert.Equal(LineTextureMode.Tile, Arrow(lab, "G").textureMode);
            LineRenderer r = Arrow(lab, "C/R");
            // The resultant is F1 + G = (1, 0, 0) + (0, -2, 0) = (1, -2, 0).
            Assert.True(new Vector3(1, -2, 0) == r.GetPosition(1));
            // ChangeLineType with 1 switches the arrow to the Particles/Additive shader.
            Assert.Equal("Particles/Additive", r.sharedMaterial.shader.name);
            // An unknown force ID makes CalculateResultantForce return -1.
            Assert.Equal(-1, lab.Num("fd:CalculateResultantForce(s, f, 999, {'FULL', 'C', 'X', 1, Color.red, Vector3(0, 0, 0)})"));
            Assert.Equal(true, lab.Get("fd:DestroyForce(s, g)"));
            // Destroying the same force twice fails the second time.
            Assert.Equal(false, lab.Get("fd:DestroyForce(s, g)"));
            Assert.Null(Arrow(lab, "G"));
            Assert.Equal(true, lab.Get("fd:DestroyForceSystem(s)"));
            // Destroying the system also removes its F1 arrow, and later CreateForce calls on that
            // system return -1.
            Assert.Null(Arrow(lab, "C/F1"));
            Assert.Equal(-1, lab.Num("fd:CreateForce(s, {'FULL', 'C', 'F1', 1, Color.red, Vector3(1, 0, 0)})"));
        }
    }
}
