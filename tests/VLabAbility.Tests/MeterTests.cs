/*
 * Drives meter and mechanism components through Lua scripts in a Lab and checks the transforms,
 * images and private fields they change. Powered devices get their Power and IsPowerOn set as
 * script properties, and Step or Frame advance simulated time, so rotations and positions build up
 * over that time. NewCounter and NewSpring build shared setups and return the Lab undisposed, and
 * the calling test disposes it through using.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using VLabGeneralAbility;
using Xunit;

namespace VLabAbility.Tests
{
    public class MeterTests
    {
        [Fact]
        public void RotationAngleDisplay_spawns_the_dial_prefab_and_fills_its_image()
        {
            using var lab = new Lab();
            // The prefab's Fill child gets an Image for the spawned copy to fill. The prefab is
            // registered under the same path that Create receives.
            lab.Run(@"
                import('UnityEngine', 'UnityEngine.UI')
                prefab = GameObject('AngleDial')
                fill = GameObject('Fill')
                fill.transform:SetParent(prefab.transform, false)
                fill:AddComponent(luanet.ctype(Image))
                Resources.Register('UI/AngleDial', prefab)
                part = CreateAgent('Part')
                dial = part:AddChild('Dial')
                rad = part:AddComponent('AgentComponent_VLabRotationAngleDisplay')
                rad:Bind(part.ownerID)
                id = rad:Create('Dial', 'UI/AngleDial', 'Fill', Quaternion.identity, Vector3(0, 1, 0), Vector3(1, 1, 1))
                rad:SetAngle(id, 0.25)
                inst = dial.transform:GetChild(0)");
            // The copy sits at the position given to Create, (0,1,0), local to Dial.
            Near(new Vector3(0, 1, 0), lab.Get("inst.localPosition"));
            Assert.Equal(0.25, lab.Num("inst:Find('Fill'):GetComponent(luanet.ctype(Image)).fillAmount"), 4);
            // The prefab's own Image keeps fillAmount 1, which shows that SetAngle changed only
            // the spawned copy.
            Assert.Equal(1, lab.Num("fill:GetComponent(luanet.ctype(Image)).fillAmount"), 4);
            lab.Run("rad:SetAngleCanvasActive(id, false)");
            Assert.Equal(false, lab.Get("inst.gameObject.activeSelf"));
        }

        [Fact]
        public void DianDuBiao_disc_turns_in_proportion_to_power_and_stops_when_off()
        {
            using var lab = new Lab();
            lab.Run(@"
                meter = CreateAgent('Meter')
                pan = meter:AddChild('Pan')
                dd = meter:AddComponent('AgentComponent_VLabDianDuBiaoZhuanPanCtrl')
                dd:Bind(meter.ownerID)
                assert(dd:Create('Pan'))
                dd:Init()
                dd.IsPowerOn = true
                dd.Power = 100
                Step(1)
                first = pan.transform.localEulerAngles.y
                dd.Power = 200
                Step(1)");
            double first = lab.Num("first");
            // A disc that did not turn at all would pass the later proportional checks trivially,
            // and first > 1 rules that out.
            Assert.True(first > 1);
            // Power 100 for 1 s turns the disc by first, and power 200 for 1 s adds 2 × first, so
            // the total is 3 × first. localEulerAngles wraps at 360, so this holds only while 3 ×
            // first stays below 360.
            Assert.Equal(3 * first, lab.Num("pan.transform.localEulerAngles.y"), 1);
            lab.Run("dd.IsPowerOn = false Step(1)");
            // With power off, another second leaves the angle where it was.
            Assert.Equal(3 * first, lab.Num("pan.transform.localEulerAngles.y"), 1);
        }

        [Fact]
        public void ShuZiHuan_shows_the_number_on_its_wheels()
        {
            using var lab = NewCounter();
            lab.Run("sz.Num = 123");
            // Each digit is 36° of wheel turn, read from W1 to W4, so the digits 0, 1, 2, 3 give
            // 0, 36, 72 and 108.
            Assert.Equal(new double[] { 0, 36, 72, 108 }, WheelAngles(lab));
        }

        [Fact]
        public void ShuZiHuan_counts_up_while_powered_and_carries_like_an_odometer()
        {
            using var lab = NewCounter();
            lab.Run("sz.Num = 99 sz.Power = 3600 sz.IsPowerOn = true Step(0.5)");
            // Half a second in, W3 and W4 are at 342° = 9.5 × 36, half way from 9 to 0. W2 is at
            // 18° = 0.5 × 36, half way from 0 to 1. The carry turns all three together.
            Assert.Equal(new double[] { 0, 18, 342, 342 }, WheelAngles(lab));
            lab.Run("Step(0.52)");
            Assert.Equal(100, lab.Num("sz.Num"));
            // Once the count reaches 100 the wheels read 0, 1, 0, 0, and the last wheel has
            // already moved 0.7° toward the next count.
            Assert.Equal(new double[] { 0, 36, 0, 0.7 }, WheelAngles(lab));
        }

        [Fact]
        public void Spring_is_pressed_towards_the_pull_position_and_shortens()
        {
            using var lab = NewSpring();
            // Pressure 5 out of the maximum 10 moves the spring half way to the pull position
            // (0,0,-1) and halves its z scale.
            lab.Run("sp:SetPressureSpring(id, 5)");
            Near(new Vector3(0, 0, -0.5f), lab.Get("spring.transform.localPosition"));
            Near(new Vector3(1, 1, 0.5f), lab.Get("spring.transform.localScale"));
            Assert.Equal(0, lab.Num("sp:Create('Nope', 10, Vector3(0, 0, -1), Vector3(0, 0, 0.5))"));   // 没有这个子物体
        }

        [Fact]
        public void Spring_pressure_past_max_stops_at_pull_and_release_hits_then_returns_to_rest()
        {
            using var lab = NewSpring();
            // Pressure 20 exceeds the maximum, so the spring stops at the pull position instead of
            // going past it.
            lab.Run("sp:SetPressureSpring(id, 20)");
            Near(new Vector3(0, 0, -1), lab.Get("spring.transform.localPosition"));
            // 0.3 s after release the spring is at the hit position (0,0,0.5). A further second
            // brings both position and scale back to rest.
            lab.Run("sp:SetReleaseSpring(id) Frame(0.3)");
            Near(new Vector3(0, 0, 0.5f), lab.Get("spring.transform.localPosition"));
            lab.Run("Step(1)");
            Near(Vector3.zero, lab.Get("spring.transform.localPosition"));
            Near(Vector3.one, lab.Get("spring.transform.localScale"));
        }

        [Fact]
        public void SpoonCtrl_is_added_once_to_the_root_and_holds_the_child_at_the_path()
        {
            using var lab = new Lab();
            lab.Run(@"
                spoon = CreateAgent('Spoon')
                head = spoon:AddChild('Head')
                sc = spoon:AddComponent('AgentComponent_VLabSpoonCtrl')
                sc:Bind(spoon.ownerID)
                sc:InitPath('Head')
                sc:InitPath('Head')");
            // Even after two InitPath calls, exactly one SpoonCtrl sits on the agent root.
            var ctrl = Assert.Single(((GameObject)lab.Get("spoon.agentObj")).GetComponents<SpoonCtrl>());
            // _target is private, so it is read by reflection, and it must be the very Head
            // transform.
            var target = typeof(SpoonCtrl).GetField("_target", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(ctrl);
            Assert.Same(lab.Get("head.transform"), target);
        }

        /// <summary>
        /// Takes object so that values from lab.Get can be passed straight in. The cast needs a
        /// boxed Vector3.
        /// </summary>
        static void Near(Vector3 expected, object actual) => Assert.True(expected == (Vector3)actual, $"{expected} != {actual}");

        static Lab NewCounter()
        {
            var lab = new Lab();
            // Counter gets four wheel children, W1 to W4, whose order matches WheelAngles' output.
            // Create's result goes straight into Init.
            lab.Run(@"
                meter = CreateAgent('Meter')
                counter = meter:AddChild('Counter')
                for i = 1, 4 do meter:AddChild('Counter/W' .. i) end
                sz = meter:AddComponent('AgentComponent_VLabShuZiHuanCtrl')
                sz:Bind(meter.ownerID)
                sz:Init(sz:Create('Counter'))");
            return lab;
        }

        // each wheel's turn about its local X axis, 0..360, to a tenth of a degree
        static double[] WheelAngles(Lab lab) => ((Transform)lab.Get("counter.transform")).Cast<Transform>()
            .Select(w => w.localRotation * Vector3.up)
            .Select(u => Math.Round((Math.Atan2(u.z, u.y) * 180 / Math.PI + 360) % 360, 1) % 360).ToArray();

        static Lab NewSpring()
        {
            var lab = new Lab();
            // Create takes the child path, the maximum pressure 10, the pull position (0,0,-1) and
            // the hit position (0,0,0.5).
            lab.Run(@"
                toy = CreateAgent('Toy')
                spring = toy:AddChild('Spring')
                sp = toy:AddComponent('AgentComponent_VLabSpringAbility')
                sp:Bind(toy.ownerID)
                id = sp:Create('Spring', 10, Vector3(0, 0, -1), Vector3(0, 0, 0.5))");
            return lab;
        }
    }
}
