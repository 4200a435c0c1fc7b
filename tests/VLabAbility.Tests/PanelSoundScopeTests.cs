/*
 * Drives the panel, sound, oscilloscope and indicator-lamp components from Lua: a knob readout on
 * a UI panel, a tool held to a stroke while dragged, named audio sources with a level meter that
 * samples what plays, an oscilloscope whose settings reach both its spot and its GLine trace, and
 * a lamp's colour. Shared Lua preludes are kept as string constants and concatenated ahead of each
 * test's own script.
 */
using UnityEngine;
using UnityEngine.UI;
using VLabGeneralAbility;
using VLabGeneralAbility.GL_Line;
using Xunit;

namespace VLabAbility.Tests
{
    public class PanelSoundScopeTests
    {
        /// <summary>
        /// Compares vectors by the length of their difference, within 1e-4, so rounding from screen
        /// round trips passes; the message shows both values.
        /// </summary>
        static void Near(Vector3 expected, object actual) => Assert.True(((Vector3)actual - expected).magnitude < 1e-4f, $"{expected} != {actual}");

        [Fact]
        public void SimpleEleUICtrl_shows_the_knob_angle_while_the_hand_drags()
        {
            using var lab = new Lab();
            lab.Run(@"
                import('UnityEngine', 'UnityEngine.UI')
                part = CreateAgent('Rheostat')
                panel = part:AddChild('Panel')
                txt = part:AddChild('Panel/Value'):AddComponent(luanet.ctype(Text))
                ptr = part:AddChild('Panel/Pointer'):AddComponent(luanet.ctype(Image))
                ui = part:AddComponent('AgentComponent_VLabSimpleEleUICtrl')
                ui:Bind(part.ownerID)
                ui:InitPath('Panel')
                ui:SetChange(30, true)");
            Assert.Equal((true, "30"), ((bool)lab.Get("panel.activeSelf"), (string)lab.Get("txt.text")));
            Assert.Equal(30, lab.Num("ptr.transform.localEulerAngles.z"), 3);
            // Passing false hides the panel, though the text still takes the new value 45.
            lab.Run("ui:SetChange(45, false)");
            Assert.Equal((false, "45"), ((bool)lab.Get("panel.activeSelf"), (string)lab.Get("txt.text")));
        }

        [Fact]
        public void RubHelpCtrl_keeps_the_dragged_tool_on_the_stroke_between_its_ends()
        {
            using var lab = new Lab();
            // drag turns a world point into a screen point through Camera.main, drags the mouse
            // there and returns where the brush ended; MouseDown on the brush, which carries a
            // BoxCollider, starts the drag.
            lab.Run(@"
                brush = CreateAgent('Brush')
                brush:AddChild('Start').transform.position = Vector3(0, 0, 0)
                brush:AddChild('End').transform.position = Vector3(0, 1, 0)
                brush.agentObj:AddComponent(luanet.ctype(BoxCollider))
                rub = brush:AddComponent('AgentComponent_VLabRubHelpCtrl')
                rub:Bind(brush.ownerID)
                rub:InitPath('Start', 'End')
                function drag(x, y)
                    local p = Camera.main:WorldToScreenPoint(Vector3(x, y, 0))
                    MouseDrag(p.x, p.y)
                    return brush.agentObj.transform.position
                end
                MouseDown(brush.agentObj, 0, 0)");
            // Dragging toward (0.5, 0.5) keeps only the stroke's y, giving (0, 0.5, 0); targets
            // past either end, at y = 3 or y = -2, stop at End (0,1,0) and Start (0,0,0).
            Near(new Vector3(0, 0.5f, 0), lab.Get("drag(0.5, 0.5)"));
            Near(new Vector3(0, 1, 0), lab.Get("drag(0.3, 3)"));
            Near(new Vector3(0, 0, 0), lab.Get("drag(0, -2)"));
            lab.Run("MouseUp(0, 0)");
        }

        /// <summary>
        /// The 'click' clip has 4410 samples at 44100 Hz, so it lasts 0.1 s; source finds the
        /// AudioSource on the speaker child named by id.
        /// </summary>
        const string Speaker = @"
            import('System')
            Resources.Register('click', AudioClip.Create('click', 4410, 1, 44100, false))
            spk = CreateAgent('Speaker')
            snd = spk:AddComponent('AgentComponent_VLabSoundCtrl')
            snd:Bind(spk.ownerID)
            function source(id) return spk.agentObj.transform:Find(id):GetComponent(luanet.ctype(AudioSource)) end";

        [Fact]
        public void SoundCtrl_plays_a_clip_on_a_named_source_with_its_settings()
        {
            using var lab = new Lab();
            lab.Run(Speaker + @"
                snd:CreateAudioSource('bg')
                snd:AudioSetting('bg', 0.5, true)
                snd:PlayAudio('bg', 'click')
                bg = source('bg')
                Step(0.24)");
            Assert.Equal("click", lab.Get("bg.clip.name"));
            Assert.Equal((0.5, true, true), (lab.Num("bg.volume"), (bool)lab.Get("bg.loop"), (bool)lab.Get("bg.isPlaying")));
            // Looping a 0.1 s clip for 0.24 s leaves the playhead at 0.04.
            Assert.Equal(0.04, lab.Num("bg.time"), 4);
            lab.Run("snd:StopAudio('bg')");
            Assert.Equal(false, lab.Get("bg.isPlaying"));
            // After RemoveAudioSource the child is gone, and PlayAudio on the removed name does
            // not bring it back.
            lab.Run("snd:RemoveAudioSource('bg') snd:PlayAudio('bg', 'click') Frame(0.02)");
            Assert.Null(lab.Get("spk.agentObj.transform:Find('bg')"));
        }

        /// <summary>
        /// The 256-sample 'tone' alternates +0.5 and -0.5, except for a single 0.9 at index 100;
        /// the meter agent's listener component samples what plays.
        /// </summary>
        const string Tone = Speaker + @"
            tone = AudioClip.Create('tone', 256, 1, 44100, false)
            buf = Array.CreateInstance(luanet.ctype(Single), 256)
            for i = 0, 255 do buf[i] = (i % 2 == 0) and 0.5 or -0.5 end
            buf[100] = 0.9
            tone:SetData(buf, 0)
            Resources.Register('tone', tone)
            meter = CreateAgent('Meter')
            lvl = meter:AddComponent('AgentComponent_VLabAudioListenerCtrl')
            lvl:Bind(meter.ownerID)";

        [Fact]
        public void AudioListenerCtrl_gives_the_average_and_peak_of_what_plays()
        {
            using var lab = new Lab();
            lab.Run(Tone + @"
                lvl:Create()
                snd:CreateAudioSource('tone')
                snd:AudioSetting('tone', 1, true)
                snd:PlayAudio('tone', 'tone')
                Frame(0.02)");
            Assert.Equal(0.9, lab.Num("lvl:GetMaxSoundStrength(256, 0)"), 4);
            // The peak is the 0.9 sample; the average of magnitudes is (255 × 0.5 + 0.9) / 256 =
            // 128.4 / 256 ≈ 0.5016.
            Assert.Equal(0.5016, lab.Num("lvl:GetAverageSoundStrength(256, 0)"), 4);
            lab.Run("snd:AudioSetting('tone', 0.5, true)");
            // At volume 0.5 the peak reads 0.45, so the meter hears the sound after the source's
            // volume is applied.
            Assert.Equal(0.45, lab.Num("lvl:GetMaxSoundStrength(256, 0)"), 4);
            lab.Run("snd:StopAudio('tone')");
            Assert.Equal(0, lab.Num("lvl:GetAverageSoundStrength(256, 0)"));
        }

        [Fact]
        public void Sound_level_hears_a_one_shot_until_it_ends_and_nothing_without_a_listener()
        {
            using var lab = new Lab();
            lab.Run(Tone + @"
                snd:PlayAudioOnce('tone', 0.5)
                Frame(0.003)");
            // With no listener created yet, the meter reads 0 even while the one-shot plays.
            Assert.Equal(0, lab.Num("lvl:GetMaxSoundStrength(64, 0)"));
            lab.Run("lvl:Create()");
            Assert.Equal(0.45, lab.Num("lvl:GetMaxSoundStrength(64, 0)"), 4);
            // The tone lasts 256 / 44100 ≈ 5.8 ms, so after 0.013 s in total it has ended and the
            // meter reads 0 again.
            lab.Run("Frame(0.01)");
            Assert.Equal(0, lab.Num("lvl:GetMaxSoundStrength(64, 0)"));
        }

        /// <summary>
        /// The GLine on 'Screen' is tagged 'osc1', and the ShiBoQiCtrl is pointed at the same name,
        /// linking the two; scope is the C# component the tests read.
        /// </summary>
        const string Scope = @"
            import('VLabAbility', 'VLabGeneralAbility')
            osc = CreateAgent('Oscilloscope')
            spot = osc:AddChild('Screen/Spot')
            r = spot:AddComponent(luanet.ctype(MeshRenderer))
            r.material = Material(Shader.Find('Standard'))
            gl = osc:AddComponent('AgentComponent_VLabGLine')
            gl:Bind(osc.ownerID)
            line = gl:CreateGLine(osc.ownerID, 'Screen')
            gl:SetOscilloscopeComponent(line, 'osc1')
            sb = osc:AddComponent('AgentComponent_VLabShiBoQiCtrl')
            sb:Bind(osc.ownerID)
            sb:InitPath('Screen', 'Screen/Spot')
            sb:SetOscilloscopeComponent('osc1')
            scope = osc.agentObj:GetComponent(luanet.ctype(ShiBoQiCtrl))";

        [Fact]
        public void ShiBoQiCtrl_shows_the_shifted_dimmed_spot_and_drives_its_trace()
        {
            using var lab = new Lab();
            lab.Run(Scope);
            Assert.Equal(false, lab.Get("spot.activeSelf"));
            lab.Run(@"
                sb:PowerClickSwitch(true)
                sb:SetXShift(0.2)
                sb:SetBrigthness(0.5)
                sb:SetToYGain(3)
                sb:SetReduction(1)
                Frame(0.02)");
            Assert.Equal(true, lab.Get("spot.activeSelf"));
            Assert.Equal(0.2, lab.Num("spot.transform.localPosition.x"), 4);
            Assert.Equal(0.5, lab.Num("r.material.color.a"), 4);
            // The trace on 'Screen' follows the panel: it is on, at brightness 0.5, offset 0.2 in
            // x, and its enhance vector has y = 0.3 after gain 3 and reduction 1.
            var g = ((GameObject)lab.Get("osc.agentObj")).transform.Find("Screen").GetComponent<GLine>();
            Assert.Equal((true, 0.5f), (g.On_Off, g.Brightness));
            Near(new Vector3(0.2f, 0, 0), g.Offset);
            Near(new Vector3(1, 0.3f, 1), g.Enhance);
            lab.Run("sb:PowerClickSwitch(false) Frame(0.02)");
            Assert.Equal((false, false), ((bool)lab.Get("spot.activeSelf"), g.On_Off));
        }

        [Fact]
        public void ShiBoQiCtrl_knobs_give_their_angles_and_the_links_decide_dot_line_or_wave()
        {
            using var lab = new Lab();
            lab.Run(Scope);
            // The two knob setters return their angles: range 2 gives 60 degrees and fine adjust
            // 0.5 gives 135, with the sweep frequency then at 5500.
            Assert.Equal(60, lab.Num("sb:SetSaoMiaoFanWeiRotate(2)"));
            Assert.Equal(135, lab.Num("sb:SetSaoMiaoWeiTiaoRotate(0.5)"));
            Assert.Equal(5500, lab.Num("scope.SweepFrequency"), 2);
            Assert.Equal("line", lab.Get("scope.Trace"));
            // The trace starts as a line; the link settings switch it to a wave, sweep range 4
            // turns it back into a line, reduction 4 makes it a dot, and it stays a dot after
            // reduction 0 and a changed last link flag.
            lab.Run("sb:SetLinkStatus(7, false, true, true)");
            Assert.Equal("wave", lab.Get("scope.Trace"));
            lab.Run("sb:SetSaoMiaoFanWeiRotate(4)");
            Assert.Equal("line", lab.Get("scope.Trace"));
            lab.Run("sb:SetReduction(4)");
            Assert.Equal("dot", lab.Get("scope.Trace"));
            lab.Run("sb:SetReduction(0) sb:SetLinkStatus(7, false, true, false)");
            Assert.Equal("dot", lab.Get("scope.Trace"));
        }

        [Fact]
        public void ZhiShiDeng_lights_the_lamp_in_the_colour_given()
        {
            using var lab = new Lab();
            lab.Run(@"
                box = CreateAgent('Box')
                lamp = box:AddChild('Lamp')
                lr = lamp:AddComponent(luanet.ctype(MeshRenderer))
                lr.material = Material(Shader.Find('Standard'))
                zs = box:AddComponent('AgentComponent_VLabZhiShiDengCtrl')
                zs:Bind(box.ownerID)
                d = zs:Create('Lamp')
                zs:SetColor(d, Color.red)");
            // Both the base colour and _EmissionColor of the lamp's material turn red, and Create
            // returns the instance id of the lamp's ZhiShiDengDisplay.
            var m = ((GameObject)lab.Get("lamp")).GetComponent<Renderer>().material;
            Assert.Equal((Color.red, Color.red), (m.color, m.GetColor("_EmissionColor")));
            Assert.Equal(((GameObject)lab.Get("lamp")).GetComponent<ZhiShiDengDisplay>().GetInstanceID(), (int)lab.Num("d"));
        }
    }
}
