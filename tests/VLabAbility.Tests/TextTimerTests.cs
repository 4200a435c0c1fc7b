/*
 * Checks the VLab components for texture digit displays, TextMeshPro labels, chemistry bottle
 * labels, float maths, frame timers and run-state control, each driven by Lua through a fresh Lab.
 * Builder methods set up an agent with the children and resources it needs and leave Lua globals
 * such as td, cl, tc or rs for the test body. Lab.Script.Run returns every Lua result as an object
 * array, which lets one assertion cover several refusals. The timer tests count frames through
 * Time.frameCount as Frame advances the lab, while the state tests use Step.
 */
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

namespace VLabAbility.Tests
{
    public class TextTimerTests
    {
        // 三格数码管 D0..D2，数字 0..9 的空白贴图
        static Lab Digits()
        {
            // Every setup call is asserted, so a failed binding stops the builder before any test
            // runs on a half-built display.
            var lab = new Lab();
            lab.Run(@"
                meter = CreateAgent('Meter')
                for i = 0, 2 do
                    meter:AddChild('D' .. i):AddComponent(luanet.ctype(MeshRenderer)).sharedMaterial = Material(Shader.Find('Unlit'))
                end
                for c in ('0123456789'):gmatch('.') do Resources.Register('Tex/d' .. c, Texture2D(8, 16)) end
                td = meter:AddComponent('AgentComponent_VLabTextureDisplay')
                td:Bind(meter.ownerID)
                assert(td:Init())
                for c in ('0123456789'):gmatch('.') do assert(td:BindTexture(c, 'Tex/d' .. c)) end
                assert(td:CreateDisplay('num', 3))
                for i = 0, 2 do assert(td:BindDisplay('num', i, 'D' .. i)) end");
            return lab;
        }

        /// <summary>
        /// Looks up child Di of the meter agent's object and returns its renderer.
        /// </summary>
        static Renderer Slot(Lab lab, int i) => ((Transform)lab.Get($"meter.agentObj.transform:Find('D{i}')")).GetComponent<Renderer>();

        [Fact]
        public void TextureDisplay_shows_each_character_texture_left_to_right_and_hides_the_rest()
        {
            using var lab = Digits();
            lab.Run("td:ShowDisplay('num', '21')");
            // '21' fills the slots from the left, so slot 0 gets the '2' texture and slot 1 gets
            // the '1' texture; Assert.Same compares them by reference.
            Assert.Same(Resources.Load("Tex/d2"), Slot(lab, 0).material.mainTexture);
            Assert.Same(Resources.Load("Tex/d1"), Slot(lab, 1).material.mainTexture);
            // Slot 2 has no character, so it is switched off.
            Assert.False(Slot(lab, 2).enabled);
        }

        [Fact]
        public void TextureDisplay_refuses_bad_bindings_and_hides_unbound_characters()
        {
            using var lab = Digits();
            // A second Init, a two-character key, an unregistered texture path, slot index 3 on a
            // three-slot display and an unknown child must each give false.
            Assert.Equal(new object[] { false, false, false, false, false },
                lab.Script.Run("return td:Init(), td:BindTexture('12', 'Tex/d1'), td:BindTexture('x', 'Tex/none'), td:BindDisplay('num', 3, 'D0'), td:BindDisplay('num', 0, 'Nope')"));
            lab.Run("td:ShowDisplay('num', '7x7')");
            // 'x' has no bound texture, so only its slot (1) is hidden while both 7s show.
            Assert.Equal(new[] { true, false, true }, Enumerable.Range(0, 3).Select(i => Slot(lab, i).enabled));
        }

        [Fact]
        public void TextMeshPro_label_gets_text_and_a_rotation_with_negative_components()
        {
            using var lab = new Lab();
            lab.Run(@"
                board = CreateAgent('Board')
                label = board:AddChild('Label')
                tm = board:AddComponent('AgentComponent_VLabTextMeshProCtrl')
                tm:Bind(board.ownerID)
                id = tm:Creat('Label')
                tm:SetText(id, '5.0 V')
                tm:SetRotation(id, 0, -0.7071, 0, 0.7071)");
            var label = (GameObject)lab.Get("label");
            Assert.Equal("5.0 V", label.GetComponent<TextMeshPro>().text);
            // The quaternion (0, -0.7071, 0, 0.7071) is a -90° turn about y, which Unity reports
            // in localEulerAngles as 270.
            Assert.Equal(270, label.transform.localEulerAngles.y, 1);
        }

        [Fact]
        public void TextMeshPro_ignores_a_negative_size_and_a_bad_path()
        {
            using var lab = new Lab();
            lab.Run(@"
                board = CreateAgent('Board')
                label = board:AddChild('Label')
                tm = board:AddComponent('AgentComponent_VLabTextMeshProCtrl')
                tm:Bind(board.ownerID)
                id = tm:Creat('Label')
                tm:SetFontSize(id, 12)
                tm:SetFontSize(id, -3)");
            // The negative size is ignored, so the earlier 12 remains.
            Assert.Equal(12, ((GameObject)lab.Get("label")).GetComponent<TextMeshPro>().fontSize);
            // Lab.Get hands back the Lua integer as a long here, so int.MinValue is cast to match.
            Assert.Equal((long)int.MinValue, lab.Get("tm:Creat('Nope')"));
        }

        /// <summary>
        /// Registers a bare GameObject as the label prefab under the path the label component is
        /// expected to load from, then gives a Bottle agent a Body child and a bound
        /// ChemistryLabel.
        /// </summary>
        static Lab Bottle()
        {
            var lab = new Lab();
            lab.Run(@"
                prefab = GameObject('ChemistryLabelNew')
                Resources.Register('ElementResource/GenernalResource/Prefabs/ChemistryLabelNew', prefab)
                bottle = CreateAgent('Bottle')
                body = bottle:AddChild('Body')
                cl = bottle:AddComponent('AgentComponent_VLabChemistryLabel')
                cl:Bind(bottle.ownerID)");
            return lab;
        }

        /// <summary>
        /// Takes Body's first child as the label instance and returns the TextMeshPro of the named
        /// line inside it.
        /// </summary>
        static TextMeshPro Line(Lab lab, string name) =>
            ((GameObject)lab.Get("body")).transform.GetChild(0).Find(name).GetComponent<TextMeshPro>();

        [Fact]
        public void ChemistryLabel_is_put_on_the_bottle_with_name_formula_and_concentration()
        {
            using var lab = Bottle();
            // 0.03 is the bottle radius that the bend test also uses; the concentration 0.1 is
            // shown with the suffix mol/L.
            lab.Run("cl:Initialize('Body', 0.03, '稀盐酸', 'HCl', 0.1)");
            Assert.Equal(new[] { "稀盐酸", "HCl", "0.1mol/L" },
                new[] { "ChineseName", "ChemistryExpression", "Concentration" }.Select(n => Line(lab, n).text));
        }

        [Fact]
        public void ChemistryLabel_acts_on_the_first_initialize_only_and_toggles_lines()
        {
            using var lab = Bottle();
            lab.Run("cl:Initialize('Body', 0.03, '稀盐酸', 'HCl', 0.1, true, false) cl:Initialize('Body', 0.03, 'x', 'y', 1)");
            // The second Initialize is ignored: Body still has one child and the first name stays.
            Assert.Equal(1, ((GameObject)lab.Get("body")).transform.Cast<Transform>().Count());
            Assert.Equal("稀盐酸", Line(lab, "ChineseName").text);
            // The trailing true, false in the first call leave the Chinese name shown and the
            // formula hidden.
            Assert.False(Line(lab, "ChemistryExpression").gameObject.activeSelf);
            lab.Run("cl:ShowChemistryExpression() cl:HideChineseName() cl:SetConcentration(2)");
            Assert.True(Line(lab, "ChemistryExpression").gameObject.activeSelf);
            Assert.False(Line(lab, "ChineseName").gameObject.activeSelf);
            // SetConcentration(2) rewrites the line as '2mol/L'.
            Assert.Equal("2mol/L", Line(lab, "Concentration").text);
        }

        [Fact]
        public void ChemistryLabel_bend_wraps_the_label_face_round_the_bottle_and_unbend_flattens_it()
        {
            using var lab = Bottle();
            // 标签面片：x = ±r·π/2 处的顶点卷到圆柱侧面
            float r = 0.03f, x = r * Mathf.PI / 2;
            ((GameObject)lab.Get("prefab")).AddComponent<MeshFilter>().sharedMesh = new Mesh { vertices = new[] { new Vector3(-x, 1, 0), new Vector3(x, 1, 0) } };
            lab.Run("cl:Initialize('Body', 0.03, '稀盐酸', 'HCl', 0.1) cl:Bend()");
            var mesh = ((GameObject)lab.Get("body")).transform.GetChild(0).GetComponent<MeshFilter>().mesh;
            // Bending turns each end a quarter turn round the cylinder, which puts the ends at x =
            // ±r with z pushed back by r; the vertices are printed if the check fails.
            Assert.True(mesh.vertices[0] == new Vector3(-r, 1, r) && mesh.vertices[1] == new Vector3(r, 1, r), string.Join(" ", mesh.vertices));
            lab.Run("cl:UnBend()");
            // UnBend writes the flat positions back into the same mesh instance, so reading
            // vertices again gives x = r·π/2 at z = 0.
            Assert.True(mesh.vertices[1] == new Vector3(x, 1, 0));
        }

        [Fact]
        public void Math_gives_float_maths_to_lua()
        {
            using var lab = new Lab();
            lab.Run("e = CreateAgent('E') m = e:AddComponent('AgentComponent_VLabMath') m:Bind(e.ownerID)");
            // Log(8, 2) is the base-2 logarithm, 3.
            Assert.Equal(3, lab.Num("m:Log(8, 2)"), 5);
            // Log10(1000) = 3, Pow(2, 10) = 1024, and Atan(1) = π/4, which converts to 45°;
            // rounding to four places absorbs single-precision error.
            Assert.Equal(new double[] { 3, 1024, 45 }, new[] { "m:Log10(1000)", "m:Pow(2, 10)", "m:Atan(1) * 180 / math.pi" }.Select(e => Math.Round(lab.Num(e), 4)));
        }

        static Lab Timers()
        {
            // Adds a TimeCtrl to a fresh agent, along with a Lua callback cb that records its
            // self, the timer id and the frame it ran on.
            var lab = new Lab();
            lab.Run(@"
                e = CreateAgent('E')
                tc = e:AddComponent('AgentComponent_VLabTimeCtrl')
                tc:Bind(e.ownerID)
                calls = {}
                function cb(self, id) calls[#calls + 1] = { self = self, id = id, frame = Time.frameCount } end");
            return lab;
        }

        [Fact]
        public void TimeCtrl_calls_back_after_start_frames_then_every_interval()
        {
            using var lab = Timers();
            // AddTimer(2, 3, cb) fires first on frame 2 and then every 3 frames, so nine frames
            // give calls on frames 2, 5 and 8.
            lab.Run("t = tc:AddTimer(2, 3, cb) for i = 1, 9 do Frame(0.02) end");
            Assert.Equal(3, lab.Num("#calls"));
            Assert.Equal("2 5 8", lab.Get("calls[1].frame .. ' ' .. calls[2].frame .. ' ' .. calls[3].frame"));
            // The callback receives the agent's insTable as self and the id that AddTimer
            // returned.
            Assert.Equal(true, lab.Get("calls[3].self == e.insTable and calls[3].id == t"));
        }

        [Fact]
        public void TimeCtrl_fires_once_with_no_interval_stops_on_remove_and_refuses_bad_input()
        {
            using var lab = Timers();
            // once, with start 0 and interval 0, fires a single time; t, with start 1 and interval
            // 1, fires on each of the three frames before RemoveTimer and never after.
            lab.Run("once = tc:AddTimer(0, 0, cb) t = tc:AddTimer(1, 1, cb) for i = 1, 3 do Frame(0.02) end tc:RemoveTimer(t) for i = 1, 3 do Frame(0.02) end");
            // That makes four calls in all: one from once and three from t.
            Assert.Equal(4, lab.Num("#calls"));
            Assert.Equal(1, lab.Num("#(function() local n = {} for _, c in ipairs(calls) do if c.id == once then n[#n + 1] = c end end return n end)()"));
            // A negative start, a negative interval or a nil callback each make AddTimer return
            // -1.
            Assert.Equal(new object[] { -1L, -1L, -1L }, lab.Script.Run("return tc:AddTimer(-1, 1, cb), tc:AddTimer(1, -1, cb), tc:AddTimer(1, 1, nil)"));
        }

        static Lab RunState()
        {
            // Adds a RunningStateCtrl to a fresh agent, along with a listener f that logs self and
            // the value it is given.
            var lab = new Lab();
            lab.Run(@"
                e = CreateAgent('E')
                rs = e:AddComponent('AgentComponent_VLabRunningStateCtrl')
                rs:Bind(e.ownerID)
                log = {}
                function f(self, v) log[#log + 1] = { self = self, v = v } end");
            return lab;
        }

        [Fact]
        public void RunningState_change_calls_the_listener_until_it_is_removed()
        {
            using var lab = RunState();
            lab.Run("rs:AddListenerOnChangeRunState(f) rs.RunState = 1");
            // Setting RunState to 1 calls f once with the agent's insTable and the new value.
            Assert.Equal(true, lab.Get("#log == 1 and log[1].self == e.insTable and log[1].v == 1"));
            lab.Run("rs:RemoveListenerOnChangeRunState(f) rs.RunState = 2");
            Assert.Equal(1, lab.Num("#log"));
            // After the listener is removed, the property still changes but f is not called.
            Assert.Equal(2, lab.Num("rs.RunState"));
        }

        [Fact]
        public void RunningState_update_runs_only_while_running_scaled_by_the_speed_rate()
        {
            using var lab = RunState();
            lab.Run(@"
                total = 0
                rs:AddListenerOnChangeSpeedRate(f)
                function u(self, dt) total = total + dt end
                rs:RegisterUpdateFunc(u)
                Step(0.1) rs.RunState = 1 Step(0.1) rs.SpeedRate = 3 Step(0.1) rs.RunState = 2 Step(0.1)");
            // Only the steps at RunState 1 count: 0.1 at speed 1 plus 0.1 × 3 at speed 3 gives
            // 0.4, and the steps before RunState is set and at state 2 add nothing.
            Assert.Equal(0.4, lab.Num("total"), 4);
            // The speed listener saw the new rate of 3.
            Assert.Equal(3, lab.Num("log[1].v"));
            lab.Run("rs:RemoveListenerOnChangeSpeedRate(f) rs:RemoveUpdateFunc(u) rs.SpeedRate = 1 rs.RunState = 1 Step(0.1)");
            // With the update function removed, a running step adds nothing, and the removed speed
            // listener logs no second entry.
            Assert.Equal(0.4, lab.Num("total"), 4);
            Assert.Equal(1, lab.Num("#log"));
        }
    }
}
