/*
 * Covers the optics and interaction components through Lua: a plane mirror and its reflection
 * camera, a microscope camera and its motion trail, a two-source ripple tank with an optional slit
 * wall, an interaction ability read from JSON, projected interference fringes, and vibrating balls
 * on water. Static builders set up shared scenes and hand back a Lab that the calling test
 * disposes.
 */
using System;
using System.IO;
using UnityEngine;
using VLabGeneralAbility;
using Xunit;

namespace VLabAbility.Tests
{
    public class OpticsTests
    {
        /// <summary>
        /// Evaluates a Lua expression that must yield a GameObject and returns its component T.
        /// </summary>
        static T Comp<T>(Lab lab, string go) => ((GameObject)lab.Get(go)).GetComponent<T>();

        [Fact]
        public void PingMianJing_clamps_and_pushes_to_the_material_and_mirrors_the_main_camera()
        {
            using var lab = new Lab();
            // Euler x = -90 turns the mirror's local up (0,1,0) into (0,0,-1), so the mirror lies
            // in the z = 0 plane; InitCreate is called twice on the same child.
            lab.Run(@"
                a = CreateAgent('Bench')
                m = a:AddChild('Mirror')
                m.transform.rotation = Quaternion.Euler(-90, 0, 0)
                r = m:AddComponent(luanet.ctype(MeshRenderer)) r.sharedMaterial = Material(Shader.Find('Mirror'))
                c = a:AddComponent('AgentComponent_VLabPingMianJingAbility')
                c:Bind(a.ownerID)
                id = c:InitCreate('Mirror')
                c:SetReflectionCoefficient(id, 1.5)
                c:SetColor(id, Color(0, 0, 1, 1))
                c:Refresh(id)
                again = c:InitCreate('Mirror')
                cam = m.transform:Find('ReflectionCamera')");
            // Refresh has pushed the settings into the material: the colour is blue, and the
            // coefficient of 1.5 reads back as 1, so it is clamped.
            Assert.Equal(Color.blue, lab.Get("r.material.color"));
            Assert.Equal(1, lab.Num("r.material:GetFloat('_Reflection')"), 5);
            Assert.True(new Vector3(0, 0, 10) == (Vector3)lab.Get("cam.position"));   // 主相机 (0,0,-10) 关于 z=0 镜面的像
            // Mirrored across z = 0, a view along +z becomes one along -z.
            Assert.True(Vector3.back == (Vector3)lab.Get("cam.forward"));
            // The repeated InitCreate on the same child returns int.MinValue, the failure value
            // these components give.
            Assert.Equal(int.MinValue, Convert.ToInt32(lab.Get("again")));
            Assert.NotEqual(int.MinValue, lab.Num("c:InitCreate(nil)"));   // nil：挂到根物体上
        }

        [Fact]
        public void Microscope_views_the_target_at_the_chosen_magnification()
        {
            using var lab = new Lab();
            lab.Run(@"
                a = CreateAgent('Microscope')
                scope = a:AddChild('Scope')
                a:AddChild('Scope/View/Cell')
                c = a:AddComponent('AgentComponent_VLabMicroscopeCtrl')
                c:Bind(a.ownerID)
                id = c:InitMicroscope('Scope')
                c:SetMicroscopeEffect(id, 'View/Cell')
                c:AdjustMicroscopeMultiple(id, 40)
                c:AdjustViewOffect(id, 0.1, 0.2, 0.5, 0.5)");
            var ms = Comp<MicroscopeCtrl>(lab, "scope");
            Assert.True(ms.EffectOn);
            Assert.Equal("Cell", ms.Target.name);
            Camera cam = ms.transform.Find("MicroscopeCamera").GetComponent<Camera>();
            // The expected field of view falls as magnification rises: 60 / 40 = 1.5.
            Assert.Equal(60 / 40f, cam.fieldOfView, 4);
            // The second value given to AdjustViewOffect, 0.2, becomes the viewport's y.
            Assert.Equal(0.2f, cam.rect.y, 4);
            lab.Run("c:RemoveMicroscopeEffect(id)");
            Assert.False(ms.EffectOn);
            Assert.False(cam.enabled);
            Assert.NotEqual(int.MinValue, lab.Num("c:InitMicroscope(nil)"));   // nil：挂到根物体上
        }

        [Fact]
        public void Microscope_trail_keeps_the_points_of_the_last_locus_time_and_clears_when_switched_off()
        {
            using var lab = new Lab();
            // Each pass moves the cell to x = i and runs one 0.02 s frame, giving ten positions
            // over 0.2 s.
            lab.Run(@"
                a = CreateAgent('Microscope')
                scope = a:AddChild('Scope')
                cell = a:AddChild('Scope/Cell')
                c = a:AddComponent('AgentComponent_VLabMicroscopeCtrl')
                c:Bind(a.ownerID)
                id = c:InitMicroscope('Scope')
                c:SetMicroscopeEffect(id, 'Cell')
                c:AdjustLocusTime(id, 0.05)
                c:AdjustLocusSwitch(id, true)
                for i = 1, 10 do cell.transform.position = Vector3(i, 0, 0) Frame(0.02) end");
            var ms = Comp<MicroscopeCtrl>(lab, "scope");
            // A 0.05 s locus time keeps the samples from 0.16, 0.18 and 0.20 s, at x = 8, 9 and
            // 10; x = 7, from 0.14 s, is too old.
            Assert.Equal(new[] { 8f, 9f, 10f }, ms.Locus.ConvertAll(p => p.x));
            lab.Run("c:AdjustLocusSwitch(id, false) Frame(0.02)");
            Assert.Empty(ms.Locus);
        }

        /// <summary>
        /// Builds a ripple tank under 'Tank' with its wave generator 'FaBo' at z = -0.3; isWall is
        /// spliced in as a Lua true or false literal before any step.
        /// </summary>
        static Lab Tank(bool isWall)
        {
            var lab = new Lab();
            lab.Run(@"
                a = CreateAgent('RippleTank')
                tank = a:AddChild('Tank')
                a:AddChild('FaBo').transform.position = Vector3(0, 0, -0.3)
                c = a:AddComponent('AgentComponent_VLabInterferenceFBCtrl')
                c:Bind(a.ownerID)
                id = c:Create('Tank', 'FaBo')
                c:SetSourceCount(id, 2, " + (isWall ? "true" : "false") + @", 0.2)
                c:SetIterSpeed(id, 4)");
            return lab;
        }

        [Fact]
        public void Ripple_tank_two_sources_give_a_field_mirror_symmetric_about_their_midline()
        {
            using var lab = Tank(false);
            // The sources at x = 0.4 and 0.6 on y = 0.5 mirror each other across x = 0.5, so each
            // sample at x on the row y = 0.8 must equal the one at 1 - x.
            lab.Run("c:SetSourcePosition(id, 0, 0.4, 0.5) c:SetSourcePosition(id, 1, 0.6, 0.5) Step(6)");
            var d = Comp<InterferenceData>(lab, "tank");
            for (float x = 0.05f; x < 0.5f; x += 0.05f)
                Assert.Equal(d.GetHeight(x, 0.8f), d.GetHeight(1 - x, 0.8f), 3);
            Assert.True(Math.Abs(d.GetHeight(0.5f, 0.8f)) > 1e-3);
            Assert.Equal(0, lab.Num("a.agentObj.transform:Find('FaBo').position.z"), 4);   // 发波器跟到两波源中间 (y = 0.5)
        }

        [Fact]
        public void Ripple_tank_wall_stays_still_and_the_waves_pass_only_through_its_slits()
        {
            using var lab = Tank(true);
            lab.Run("Step(6)");
            var d = Comp<InterferenceData>(lab, "tank");
            // y = 64.5/128 ≈ 0.504 is taken as the wall row; there x = 12.5/128 must stay exactly
            // 0, while the slit at x = 0.4 moves.
            float wallY = 64.5f / 128;
            Assert.Equal(0, d.GetHeight(12.5f / 128, wallY));
            Assert.True(Math.Abs(d.GetHeight(0.4f, wallY)) > 1e-3);   // 缝处
            Assert.True(Math.Abs(d.GetHeight(0.5f, 0.8f)) > 1e-3);
        }

        static Lab Cup()
        {
            // Writes the config to a fixed temp file on every call: ability 'Grab' with the
            // attributes grabbed and weight, and a state 'Heavy' that holds while weight > 5.
            string path = Path.Combine(Path.GetTempPath(), "vlab_grab.json");
            File.WriteAllText(path, @"{ ""Grab"": { ""attrs"": { ""grabbed"": false, ""weight"": 1 },
                ""states"": { ""Heavy"": { ""attr"": ""weight"", ""op"": "">"", ""value"": 5 } } } }");
            var lab = new Lab();
            lab.Run(@"
                a = CreateAgent('Cup')
                c = a:AddComponent('AgentComponent_VLabInterenceAbility')
                c:Bind(a.ownerID)
                ok = c:InitConfig('" + path + "')");
            return lab;
        }

        [Fact]
        public void InterenceAbility_events_reach_the_registered_function_with_self()
        {
            using var lab = Cup();
            // After RemoveEvent the second EmitEvent reaches nothing, so exactly one call is
            // recorded, with self as the agent's insTable and payload 5.
            lab.Run(@"
                calls = {}
                c:AddInteractAbility('Grab')
                c:RegisterEvent('hit', function(self, p) calls[#calls + 1] = {self, p} end)
                c:EmitEvent('hit', 5)
                c:RemoveEvent('hit')
                c:EmitEvent('hit', 6)");
            Assert.Equal(1, lab.Num("#calls"));
            Assert.Equal(true, lab.Get("calls[1][1] == a.insTable"));
            Assert.Equal(5, lab.Num("calls[1][2]"));
        }

        [Fact]
        public void InterenceAbility_states_follow_their_attribute_condition()
        {
            using var lab = Cup();
            lab.Run(@"
                log = {}
                unknown = c:AddInteractAbility('Fly')
                c:AddInteractAbility('Grab', {weight = 7})
                c:SetStateCallBack(function(self, name, v) log[#log + 1] = 'on ' .. name .. ' ' .. v end,
                                   function(self, name, v) log[#log + 1] = 'off ' .. name .. ' ' .. v end)
                c:SetInteractAttrbute('weight', 2)
                c:SetInteractAttrbute('weight', 9)");
            Assert.Equal(false, lab.Get("unknown"));
            Assert.Equal("off Heavy 2", lab.Get("log[1]"));   // 选项 weight=7 已使 Heavy 成立
            Assert.Equal("on Heavy 9", lab.Get("log[2]"));
            // The callbacks are set after Grab is added, so its initial Heavy state logs nothing;
            // only the crossings to 2 and to 9 appear.
            Assert.Equal(2, lab.Num("#log"));
        }

        [Fact]
        public void InterenceAbility_collider_is_sized_from_the_renderer_bounds()
        {
            using var lab = Cup();
            // The mesh spans (-0.5, 0, -0.5) to (0.5, 2, 0.5), giving a local centre of (0, 1, 0)
            // and a size of (1, 2, 1); the x scale of 2 makes its world bounds 2 wide.
            lab.Run(@"
                body = a:AddChild('Body')
                body.transform.localScale = Vector3(2, 1, 1)
                mesh = Mesh() mesh.vertices = luanet.make_array(Vector3, {Vector3(-0.5, 0, -0.5), Vector3(0.5, 2, 0.5)})
                mesh:RecalculateBounds()
                body:AddComponent(luanet.ctype(MeshFilter)).sharedMesh = mesh
                body:AddComponent(luanet.ctype(MeshRenderer))
                box = c:AddInteractCollider('Body', 'box')
                cone = c:AddInteractCollider('Body', 'cone')");
            Assert.Equal(false, lab.Get("cone"));
            var bc = Comp<BoxCollider>(lab, "body");
            // The box matches the local extent, so the x scale has been divided out of the
            // renderer bounds.
            Assert.True(new Vector3(0, 1, 0) == bc.center);
            Assert.True(new Vector3(1, 2, 1) == bc.size);
        }

        /// <summary>
        /// The screen's 0.2-deep box is centred at z = 4, so its face toward the projector is at z
        /// = 3.9.
        /// </summary>
        static Lab Fringes()
        {
            var lab = new Lab();
            lab.Run(@"
                a = CreateAgent('Bench')
                p = a:AddChild('Proj'):AddComponent(luanet.ctype(Projector))
                screen = a:AddChild('Screen')
                screen.transform.position = Vector3(0, 0, 4)
                screen:AddComponent(luanet.ctype(BoxCollider)).size = Vector3(5, 5, 0.2)
                c = a:AddComponent('AgentComponent_VLabInterenceCtrl')
                c:Bind(a.ownerID)");
            return lab;
        }

        [Fact]
        public void InterenceCtrl_maps_the_colour_index_to_the_fringe_rate()
        {
            using var lab = Fringes();
            lab.Run("id = c:InitInterference('Proj', 0, 5, false) c:SetInterferenceRate(id, 6)");
            Assert.Equal(1.61, lab.Num("p.material:GetFloat('_Rate')"), 4);
        }

        [Fact]
        public void InterenceCtrl_aims_at_the_screen_and_hides_without_one()
        {
            using var lab = Fringes();
            lab.Run(@"
                noProjector = c:InitInterference('Screen', 0, 5, false)
                id = c:InitInterference('Proj', 1, 5, true)
                c:SetFarOffect(id, 0.5)
                Step(0.02)");
            // 'Screen' has no Projector, so InitInterference returns int.MinValue.
            Assert.Equal(int.MinValue, Convert.ToInt32(lab.Get("noProjector")));
            // The far clip plane reaches the screen face plus the offset: 3.9 + 0.5 = 4.4.
            Assert.Equal(4.4, lab.Num("p.farClipPlane"), 4);
            Assert.Equal(true, lab.Get("p.enabled"));
            lab.Run("screen.transform.position = Vector3(0, 0, 8) Step(0.02)");
            Assert.Equal(false, lab.Get("p.enabled"));
        }

        /// <summary>
        /// Builds the water scene: a main camera drawing only layer 0 (mask 1), balls at x = ±0.05
        /// and height 0.2 under 'Vibrator', an inactive 'Water_YS', and a 2 Hz drive.
        /// </summary>
        static Lab Water()
        {
            var lab = new Lab();
            lab.Run(@"
                cam = GameObject('Main Camera'):AddComponent(luanet.ctype(Camera)) cam.cullingMask = 1
                a = CreateAgent('Apparatus')
                a:AddChild('Water')
                l = a:AddChild('Vibrator/BallL') l.transform.localPosition = Vector3(-0.05, 0.2, 0)
                r = a:AddChild('Vibrator/BallR') r.transform.localPosition = Vector3(0.05, 0.2, 0)
                ys = a:AddChild('Water_YS') ys:SetActive(false)
                c = a:AddComponent('AgentComponent_VLabWaterInterfereCtrl')
                c:Bind(a.ownerID)
                c:InitWater('Water', 'BallL', 'BallR', 'Water_YS', 'Vibrator', 'Main Camera', 'Default', 'Water')
                c:SetHzValue(2)");
            return lab;
        }

        [Fact]
        public void Water_enabled_ball_oscillates_and_the_other_rests()
        {
            using var lab = Water();
            lab.Run("c:SetStatus(true, true, false, false) Frame(0.125)");
            // At 2 Hz, 0.125 s is a quarter period (2π · 2 · 0.125 = π/2), so the left ball and
            // the vibrator sit 0.01 above rest, while the right ball stays at 0.2.
            Assert.Equal(0.21, lab.Num("l.transform.localPosition.y"), 4);
            Assert.Equal(0.2, lab.Num("r.transform.localPosition.y"), 4);
            Assert.Equal(0.01, lab.Num("a.agentObj.transform:Find('Vibrator').localPosition.y"), 4);
            // The probe is 0.125 horizontally from the left ball; the expected value holds only
            // that ball's term, so the idle right ball adds nothing.
            var w = Comp<WaterInterfereCtrl>(lab, "a.agentObj");
            Assert.Equal(0.01 / 1.125, w.GetHeight(new Vector3(-0.05f, 0, 0.125f)), 4);   // A·sin(π/2 − k·r)/(1+r)，k·r = 16π·0.125 = 2π
        }

        [Fact]
        public void Water_demo_swaps_the_camera_layers_and_power_off_stills_everything()
        {
            using var lab = Water();
            lab.Run("c:SetStatus(true, true, true, true) Frame(0.125)");
            // The demo shows Water_YS and switches the mask from 1 to 1 << 4, Unity's built-in
            // Water layer, matching the layer names passed to InitWater.
            Assert.Equal(true, lab.Get("ys.activeSelf"));
            Assert.Equal(1 << 4, lab.Num("cam.cullingMask"));
            // Clearing the first flag restores mask 1, returns the ball to 0.2 and flattens the
            // surface.
            lab.Run("c:SetStatus(false, true, true, false)");
            Assert.Equal(1, lab.Num("cam.cullingMask"));
            Assert.Equal(0.2, lab.Num("l.transform.localPosition.y"), 4);
            Assert.Equal(0, Comp<WaterInterfereCtrl>(lab, "a.agentObj").GetHeight(new Vector3(0, 0, 0.1f)));
        }
    }
}
