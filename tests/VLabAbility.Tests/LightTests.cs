/*
 * Tests light components by building optical benches, light meters and a lens setup in Lua,
 * running detection or a frame, and then reading back LineRenderers, Light components and computed
 * image values. NewBench, Prism, NewMeter and NewLens are the fixtures. Line and Points find beams
 * by child name (Beam0, Beam1, Normal0) directly under Lit, and Near compares vectors within
 * 0.001. Expected numbers come from straight-line geometry, Snell's law, Malus's law, the
 * inverse-square law and the thin-lens equation.
 */
using System;
using System.Linq;
using UnityEngine;
using VLabGeneralAbility;
using VLabGeneralAbility.LitComp;
using Xunit;

namespace VLabAbility.Tests
{
    public class LightTests
    {
        [Fact]
        public void LitComp_laser_ends_on_a_plain_collider()
        {
            // The wall box is centred at x 2 with width 1, so its near face is at x 1.5. A ray
            // from the origin along +x must give a two-point beam that ends there, starts red, and
            // creates no Normal0 child.
            using var lab = NewBench(0);
            lab.Run(@"
                wall = bench:AddChild('Wall')
                wall.transform.position = Vector3(2, 0, 0)
                wall:AddComponent(luanet.ctype(BoxCollider)).size = Vector3(1, 4, 4)
                assert(lc:LaserLitInit(id, Color(0, 0, 0, 0), Color(0, 0, 0, 0), Color(0, 0, 0, 0), 0.15, 0.1, 0.15, '', false, 1))
                lc:SetLitRay(id, Vector3(0, 0, 0), Vector3(1, 0, 0))
                lc:LitDetectMethod(id)");
            var p = Points(lab, "Beam0");
            Assert.Equal(2, p.Length);
            Near(Vector3.zero, p[0]);
            Near(new Vector3(1.5f, 0, 0), p[1]);
            Assert.Equal(Color.red, Line(lab, "Beam0").startColor);
            Assert.Null(((GameObject)lab.Get("lit")).transform.Find("Normal0"));
        }

        [Fact]
        public void ReLitObj_polarizer_keeps_its_type()
        {
            using var lab = new Lab();
            lab.Run(@"
                e = CreateAgent('Optics')
                f = e:AddChild('Filter')
                f:AddComponent(luanet.ctype(MeshFilter))
                f:AddComponent(luanet.ctype(BoxCollider))
                ro = e:AddComponent('AgentComponent_VLabReLitObj')
                ro:Bind(e.ownerID)
                id = ro:AddRelitObjComp(e.ownerID, 'Filter', 0, 1, 0, 1)");
            var pol = ((GameObject)lab.Get("f")).GetComponent<PolarizerObj>();
            Assert.Equal(pol.GetInstanceID(), (int)lab.Num("id"));
            Assert.Equal(ReLitObj.ObjType.Polarizer, pol.objType);
            Assert.Equal(true, lab.Get("ro:SetAngle(id, 45)"));
        }

        [Fact]
        public void Laser_refracts_through_a_glass_block_by_snells_law()
        {
            using var lab = NewBench(0);
            // The block is a 1x4x4 box at the origin, so its faces are at x -0.5 and 0.5. The ray
            // rises at 30 degrees from (-1.5, -tan 30), so after one unit it reaches (-0.5, 0)
            // exactly.
            lab.Run(@"
                Block('Glass', Vector3(0, 0, 0), 0.1, 0.9, 3)
                lc:LaserLitInit(id)
                local a = math.rad(30)
                lc:SetLitRay(id, Vector3(-1.5, -math.tan(a), 0), Vector3(math.cos(a), math.sin(a), 0))
                lc:LitDetectMethod(id)");
            var p = Points(lab, "Beam0");
            // Inside the block, sin 30 / 1.5 = 1/3, so the refracted ray climbs tan(asin(1/3)),
            // about 0.354, across the unit width and exits at 30 degrees again. The end alpha 0.81
            // is 0.9 times 0.9, one factor for each refracting face.
            float inside = (float)Math.Tan(Math.Asin(0.5 / 1.5));
            Near(new Vector3(-0.5f, 0, 0), p[1]);
            Near(new Vector3(0.5f, inside, 0), p[2]);
            Assert.Equal(30, Vector3.Angle(Vector3.right, p[3] - p[2]), 2);
            Assert.Equal(0.81f, Line(lab, "Beam0").endColor.a, 3);
            // Beam1 is the reflection at the first face: the 30-degree ray mirrored about the
            // vertical face heads at 150 degrees from +x, with the block's reflect value 0.1 as
            // its alpha.
            var reflected = Points(lab, "Beam1");
            Assert.Equal(150, Vector3.Angle(Vector3.right, reflected[1] - reflected[0]), 2);
            Assert.Equal(0.1f, Line(lab, "Beam1").startColor.a, 3);
            Near(new Vector3(-0.3f, 0, 0), Points(lab, "Normal0")[0]);

            // bid holds the id that Block last returned. Turning off its reflect listening and
            // detecting again must disable Beam1.
            lab.Run("ro:SetListenReflectState(bid, false) lc:LitDetectMethod(id)");
            Assert.False(Line(lab, "Beam1").enabled);
        }

        [Fact]
        public void Right_angle_prism_turns_the_laser_by_total_internal_reflection()
        {
            using var lab = NewBench(0);
            lab.Run("lc:LaserLitInit(id)");
            // The hypotenuse runs along x + y = 1. The ray enters the bottom face at (0.3, 0)
            // head-on and meets the hypotenuse at (0.3, 0.7) at 45 degrees, which is above
            // asin(1/1.5), about 41.8 degrees. It is therefore totally reflected toward -x, leaves
            // through x = 0 at (0, 0.7), and heads at 180 degrees.
            Prism(lab, new Vector2(0, 0), new Vector2(1, 0), new Vector2(0, 1));
            lab.Run("lc:SetLitRay(id, Vector3(0.3, -1, 0), Vector3(0, 1, 0)) lc:LitDetectMethod(id)");
            var p = Points(lab, "Beam0");
            Near(new Vector3(0.3f, 0.7f, 0), p[2]);
            Near(new Vector3(0, 0.7f, 0), p[3]);
            Assert.Equal(180, Vector3.Angle(Vector3.right, p[4] - p[3]), 2);
            // Only the two refracting faces cost alpha, so the internal reflection must not dim
            // the beam.
            Assert.Equal(0.9f * 0.9f, Line(lab, "Beam0").endColor.a, 3);
        }

        [Fact]
        public void White_light_splits_into_a_spectrum_in_a_prism_violet_bent_most()
        {
            using var lab = NewBench(2);
            lab.Run("lc:WhiteLitInit(id, 0.02, 0.01, '', true)");
            Prism(lab, new Vector2(-0.5f, -0.37f), new Vector2(0, 0.5f), new Vector2(0.5f, -0.37f));
            lab.Run("lc:SetLitRay(id, Vector3(-2, -0.3, 0), Vector3(1, 0.25, 0)) Frame(0.02)");
            var lit = (GameObject)lab.Get("lit");
            // The filter keeps only enabled, non-white lines with alpha above 0.5, which must be
            // exactly seven. The first of them must be red.
            var spectrum = lit.GetComponentsInChildren<LineRenderer>().Where(l => l.enabled && l.startColor.a > 0.5f && l.startColor != Color.white).ToList();
            Assert.Equal(7, spectrum.Count);
            Assert.Equal(Color.red, new Color(spectrum[0].startColor.r, spectrum[0].startColor.g, spectrum[0].startColor.b));
            // Each slope is taken from a line's last segment. It must fall from one colour to the
            // next, so each colour is bent further down than the one before it.
            float[] slopes = spectrum.Select(l => Slope(l.GetPosition(l.positionCount - 1) - l.GetPosition(l.positionCount - 2))).ToArray();
            for (int i = 1; i < 7; i++) Assert.True(slopes[i] < slopes[i - 1], "each colour is bent further down than the one before");
            Assert.Equal(0.03f, spectrum[0].startWidth, 4);
        }

        [Fact]
        public void Polarizers_follow_malus_and_the_beam_can_be_paused_and_switched_off()
        {
            using var lab = NewBench(1);
            // Block kind 1 gives thin 0.01-wide slabs with reflect 0 and refract 1. After the
            // first polarizer the beam is at half strength, and cos squared of the 60-degree
            // difference, 0.25, leaves 0.125 after the second.
            lab.Run(@"
                lc:SingleColorLitInit(id, 2, 0.02, 0.01, '', true)
                p1 = Block('P1', Vector3(1, 0, 0), 0, 1, 0, 1)
                p2 = Block('P2', Vector3(2, 0, 0), 0, 1, 0, 1)
                ro:SetAngle(p1, 0)
                ro:SetAngle(p2, 60)
                lc:SetLitRay(id, Vector3(0, 0, 0), Vector3(1, 0, 0))
                Frame(0.02)");
            Assert.Equal(0.5f * 0.25f, Line(lab, "Beam0").endColor.a, 4);
            Assert.Equal(new Color(0, 1, 0, 1), Line(lab, "Beam0").startColor);
            // While paused, turning P2 back to 0 must not change the beam, so it stays at 0.125.
            // After unpausing, cos squared of 0 is 1 and the beam returns to 0.5.
            lab.Run("lc:Pause(id, true) ro:SetAngle(p2, 0) Frame(0.02)");
            Assert.Equal(0.125f, Line(lab, "Beam0").endColor.a, 4);
            lab.Run("lc:Pause(id, false) Frame(0.02)");
            Assert.Equal(0.5f, Line(lab, "Beam0").endColor.a, 4);
            // Switching the light off must disable Beam0 and clear all its points, not just dim
            // it.
            lab.Run("lc:SetOnOff(id, false) Frame(0.02)");
            Assert.False(Line(lab, "Beam0").enabled);
            Assert.Equal(0, Line(lab, "Beam0").positionCount);
        }

        [Fact]
        public void LightCtrl_sets_up_a_spot_lamp_on_the_child()
        {
            using var lab = new Lab();
            // Init's type 1 must give a spot light; the later SetLightType(0) must give a
            // directional one.
            lab.Run(@"
                room = CreateAgent('Room')
                lamp = room:AddChild('Lamp')
                lc = room:AddComponent('AgentComponent_VLabLightCtrl')
                lc:Bind(room.ownerID)
                lc:Init('Lamp', 1, Color(1, 0, 0, 1), true, 2, 45, 10)");
            var light = ((GameObject)lab.Get("lamp")).GetComponent<Light>();
            Assert.Equal((LightType.Spot, Color.red, 2f, 45f, 10f, true), (light.type, light.color, light.intensity, light.spotAngle, light.range, light.enabled));
            lab.Run("lc:SetLightType(0) lc:SetLightEnable(false) lc:SetLightPower(3)");
            Assert.Equal((LightType.Directional, false, 3f), (light.type, light.enabled, light.intensity));
        }

        [Fact]
        public void LightPowerCtrl_illuminance_falls_with_the_square_of_distance()
        {
            using var lab = NewMeter();
            // The bulb is at (0,2,0), so the probe point (0,1,0) is 1 away and the origin is 2
            // away. By the inverse-square law the nearer reading must be four times the farther
            // one.
            double near = lab.Num("mp:GetLightsLux(id, Vector3(0, 1, 0))"), far = lab.Num("mp:GetLightsLux(id, Vector3(0, 0, 0))");
            Assert.True(far > 0);
            Assert.Equal(4 * far, near, 3);
        }

        [Fact]
        public void LightPowerCtrl_counts_unblocked_check_point_pairs_by_name_range_and_cone()
        {
            using var lab = NewMeter();
            lab.Run(@"
                lamp = CreateAgent('Lamp')
                ls = lamp:AddComponent('AgentComponent_VLabLightSourceCtrl')
                ls:Bind(lamp.ownerID)
                lamp:AddChild('Spot').transform.position = Vector3(3, 2, 0)
                sid = ls:CreateLightSource('Spot')
                ls:SetLightType(sid, 0) ls:SetSpotAngle(sid, 60) ls:SetLightIntensity(sid, 4)
                lamp.agentObj.transform:Find('Spot').rotation = Quaternion.Euler(90, 0, 0)
                ls:SetMuitPointsCheck(sid, { Vector3(-0.1, 0, 0), Vector3(0.1, 0, 0) })
                board = lamp:AddChild('Board')
                board.transform.position = Vector3(2.95, 1, 0)
                board:AddComponent(luanet.ctype(BoxCollider)).size = Vector3(0.1, 0.1, 1)");
            // The meter's probe id from NewMeter must read 0 from the named Spot. The id is then
            // replaced by one from mp2 on its Probe child.
            Assert.Equal(0, lab.Num("mp:GetLightsLuxByName(id, Vector3(3, 0, 0), 'Spot')"));
            lab.Run("id = mp2:CreateLightPower('Probe')");
            // Rotating the spot by Euler(90,0,0) turns its forward axis to -y, so it points down
            // from height 2. Board spans x 2.9 to 3.0 around y 1, in the path of the -0.1 check
            // point, and the expected reading is half of 4000/4.
            Assert.Equal(4000 / 4 / 2, lab.Num("mp2:GetLightsLuxByName(id, Vector3(3, 0, 0), 'Spot')"), 3);
            // (5,0,0) is 2 across and 2 below the spot, which is 45 degrees off its axis and
            // outside the 30-degree half-angle of a 60-degree cone. A name that matches no light
            // must also read 0.
            Assert.Equal(0, lab.Num("mp2:GetLightsLuxByName(id, Vector3(5, 0, 0), 'Spot')"));
            Assert.Equal(0, lab.Num("mp2:GetLightsLuxByName(id, Vector3(0, 0, 0), 'Nothing')"));
            lab.Run("ls:SetLightOn(sid, false)");
            Assert.Equal(0, lab.Num("mp2:GetLightsLuxByName(id, Vector3(3, 0, 0), 'Spot')"));
        }

        [Fact]
        public void LightParticleCtrl_colours_sizes_and_hides_the_glow()
        {
            using var lab = new Lab();
            lab.Run(@"
                bulb = CreateAgent('Bulb')
                bulb:AddChild('DengPao')
                effect = bulb:AddChild('Effect')
                effect:AddComponent(luanet.ctype(ParticleSystem))
                bulb:AddChild('Effect/Sparks'):AddComponent(luanet.ctype(ParticleSystem))
                lp = bulb:AddComponent('AgentComponent_VLabLightParticleCtrl')
                lp:Bind(bulb.ownerID)
                id = lp:CreateParticle('DengPao', 'Effect')
                lp:ChangeParticleColor(id, Color(0, 1, 0, 1))
                lp:ChangeParticleSize(id, 0.3)
                lp:SetParticleActive(id, false)");
            var effect = (GameObject)lab.Get("effect");
            // GetComponentsInChildren with true includes inactive objects, so the nested Sparks
            // system must also get the colour and size. Deactivating the glow must deactivate the
            // Effect object itself.
            Assert.All(effect.GetComponentsInChildren<ParticleSystem>(true), ps => Assert.Equal((new Color(0, 1, 0), 0.3f), (ps.startColor, ps.startSize)));
            Assert.False(effect.activeSelf);
        }

        [Fact]
        public void LightSourceCtrl_makes_the_child_a_point_light()
        {
            using var lab = new Lab();
            lab.Run(@"
                src = CreateAgent('Source')
                lamp = src:AddChild('Lamp')
                ls = src:AddComponent('AgentComponent_VLabLightSourceCtrl')
                ls:Bind(src.ownerID)
                id = ls:CreateLightSource('Lamp')
                ls:SetLightType(id, 2)
                ls:SetLightIntensity(id, 3)
                ls:SetRange(id, 7)");
            var light = ((GameObject)lab.Get("lamp")).GetComponent<Light>();
            Assert.Equal((LightType.Point, 3f, 7f), (light.type, light.intensity, light.range));
            // CreateLightSource's id must equal the instance id of the LightSourceCtrl it adds to
            // Lamp.
            Assert.Equal(((GameObject)lab.Get("lamp")).GetComponent<LightSourceCtrl>().GetInstanceID(), (int)lab.Num("id"));
        }

        [Fact]
        public void ConvexLens_forms_a_real_inverted_half_size_image_on_the_screen()
        {
            using var lab = NewLens();
            var lens = ((GameObject)lab.Get("bench.agentObj")).GetComponent<ConvexLens>();
            // The candle is 0.3 from the lens and f is 0.1, so 1/v = 10 - 3.33, about 6.67. That
            // gives v = 0.15 and a magnification of -v/u = -0.5.
            Assert.Equal(0.15f, lens.ImageDistance, 4);
            Assert.Equal(-0.5f, lens.Magnification, 4);
            Assert.True(lens.IsReal);
            // F1 must sit one focal length on the candle side. The image copy, found by name
            // anywhere in the scene, lies at the screen's x; its height is 0.02 times -0.5, or
            // -0.01. It must be half the candle's scale and upside down.
            Near(new Vector3(-0.1f, 0, 0), lab.Get("f1.transform.position"));
            var candle = (GameObject)lab.Get("candle");
            var copy = UnityEngine.Object.FindObjectsOfType<Transform>().Single(t => t.name == "Image");
            Assert.True(copy.gameObject.activeSelf);
            Near(new Vector3(0.15f, -0.01f, 0), copy.position);
            Near(candle.transform.localScale * 0.5f, copy.localScale);
            Near(new Vector3(0, -1, 0), copy.up);
        }

        [Fact]
        public void ConvexLens_object_inside_the_focus_gives_a_virtual_upright_image_and_hides_the_copy()
        {
            using var lab = NewLens();
            // With the candle only 0.05 from the lens, 1/v = 10 - 20 = -10, so v = -0.1 and the
            // magnification is 0.1/0.05 = 2. No active transform named Image may remain.
            lab.Run("candle.transform.position = Vector3(-0.05, 0.02, 0) cl:OnPositionChanged()");
            var lens = ((GameObject)lab.Get("bench.agentObj")).GetComponent<ConvexLens>();
            Assert.Equal(-0.1f, lens.ImageDistance, 4);
            Assert.Equal(2f, lens.Magnification, 4);
            Assert.False(lens.IsReal);
            Assert.Empty(UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.name == "Image"));
        }

        // 光具座：bench 上的 lit 子物体加一种光（0 激光 1 单色光 2 白光），Block(name, pos, 反射, 折射, 介质, 类型) 加回光物体
        static Lab NewBench(int type)
        {
            // Returns a lab with lc, id, ro and a Lua Block helper. Block also sets the global
            // bid, which tests use to reach the last block they added, and a nil kind counts as 0.
            var lab = new Lab();
            lab.Run($@"
                bench = CreateAgent('Bench')
                lit = bench:AddChild('Lit')
                lc = bench:AddComponent('AgentComponent_VLabLitComp')
                lc:Bind(bench.ownerID)
                id = lc:CreateLit(bench.ownerID, 'Lit', {type})
                optics = CreateAgent('Optics')
                ro = optics:AddComponent('AgentComponent_VLabReLitObj')
                ro:Bind(optics.ownerID)
                function Block(name, pos, reflect, refract, medium, kind)
                    local b = optics:AddChild(name)
                    b.transform.position = pos
                    b:AddComponent(luanet.ctype(MeshFilter))
                    b:AddComponent(luanet.ctype(BoxCollider)).size = kind == 1 and Vector3(0.01, 1, 1) or Vector3(1, 4, 4)
                    bid = ro:AddRelitObjComp(optics.ownerID, name, reflect, refract, medium, kind or 0)
                    return bid
                end");
            return lab;
        }

        // 玻璃三棱镜（截面为 xy 平面上的三角形，沿 z 厚 2 米），用网格碰撞体，反射 0.1 折射 0.9
        static void Prism(Lab lab, params Vector2[] tri)
        {
            var v = tri.Select(p => new Vector3(p.x, p.y, -1)).Concat(tri.Select(p => new Vector3(p.x, p.y, 1))).ToArray();
            int[][] faces = { new[] { 0, 1, 2 }, new[] { 3, 4, 5 }, new[] { 0, 1, 4 }, new[] { 0, 4, 3 }, new[] { 1, 2, 5 }, new[] { 1, 5, 4 }, new[] { 2, 0, 3 }, new[] { 2, 3, 5 } };
            // c is the centroid of all six vertices and lies inside the prism.
            Vector3 c = v.Aggregate(Vector3.zero, (s, p) => s + p) / 6;
            var mesh = new Mesh { vertices = v };
            // A face keeps its winding when its cross-product normal points away from c; otherwise
            // two indices are swapped. This makes every face normal point outward.
            mesh.triangles = faces.SelectMany(f => Vector3.Dot(Vector3.Cross(v[f[1]] - v[f[0]], v[f[2]] - v[f[0]]), v[f[0]] - c) > 0 ? f : new[] { f[0], f[2], f[1] }).ToArray();
            var prism = new GameObject("Prism");
            // Passing false keeps the mesh vertices in the Optics agent's local space instead of
            // preserving a world pose.
            prism.transform.SetParent(((GameObject)lab.Get("optics.agentObj")).transform, false);
            prism.AddComponent<MeshFilter>().sharedMesh = mesh;
            lab.Run("ro:AddRelitObjComp(optics.ownerID, 'Prism', 0.1, 0.9, 3)");
        }

        // 点光源 Bulb（强度 1，范围 10）在 (0,2,0)；照度计 Meter 在原点，另一个 Probe 子物体上也有一个
        static Lab NewMeter()
        {
            var lab = new Lab();
            // mp2 is bound but has no probe yet; the tests that need its Probe child create it
            // themselves.
            lab.Run(@"
                room = CreateAgent('Room')
                room:AddChild('Bulb').transform.position = Vector3(0, 2, 0)
                light = room:AddComponent('AgentComponent_VLabLightCtrl')
                light:Bind(room.ownerID)
                light:Init('Bulb', 2, Color(1, 1, 1, 1), true, 1, 30, 10)
                meter = CreateAgent('Meter')
                mp = meter:AddComponent('AgentComponent_VLabLightPowerCtrl')
                mp:Bind(meter.ownerID)
                id = mp:CreateLightPower('')
                meter2 = CreateAgent('Meter2')
                meter2:AddChild('Probe')
                mp2 = meter2:AddComponent('AgentComponent_VLabLightPowerCtrl')
                mp2:Bind(meter2.ownerID)");
            return lab;
        }

        // 透镜在原点朝 +x，蜡烛在 (−0.3, 0.02, 0)，光屏在 (0.15, 0, 0)，焦距 0.1
        static Lab NewLens()
        {
            var lab = new Lab();
            // Rotating the lens by Euler(0,90,0) points its forward axis along +x. The focal
            // length is set before OnPositionChanged computes the image from it.
            lab.Run(@"
                bench = CreateAgent('LensBench')
                bench:AddChild('Lens').transform.rotation = Quaternion.Euler(0, 90, 0)
                f1 = bench:AddChild('F1')
                bench:AddChild('F2')
                candle = bench:AddChild('Candle')
                candle.transform.position = Vector3(-0.3, 0.02, 0)
                bench:AddChild('Screen').transform.position = Vector3(0.15, 0, 0)
                cl = bench:AddComponent('AgentComponent_VLabConvexLens')
                cl:Bind(bench.ownerID)
                cl:Init(0, 'Lens', 'F1', 'F2', 'Candle', 'Screen')
                cl:OnFocusLengthChanged(0.1)
                cl:OnPositionChanged()");
            return lab;
        }

        /// <summary>
        /// Finds the beam only as a direct child of the Lit object, by its exact name.
        /// </summary>
        static LineRenderer Line(Lab lab, string name) => ((GameObject)lab.Get("lit")).transform.Find(name).GetComponent<LineRenderer>();

        static Vector3[] Points(Lab lab, string name)
        {
            LineRenderer l = Line(lab, name);
            return Enumerable.Range(0, l.positionCount).Select(l.GetPosition).ToArray();
        }

        /// <summary>
        /// Divides rise by run, so it assumes segments that travel along x.
        /// </summary>
        static float Slope(Vector3 d) => d.y / d.x;

        /// <summary>
        /// The actual value is unboxed as a Vector3, so it must come back from Lua as a Vector3
        /// rather than a table or a number.
        /// </summary>
        static void Near(Vector3 expected, object actual) =>
            Assert.True(((Vector3)actual - expected).magnitude < 1e-3f, $"{expected} != {actual}");
    }
}
