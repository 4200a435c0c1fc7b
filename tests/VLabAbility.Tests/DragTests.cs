/*
 * Drives the follow-rotate, slide-rotate and compass-needle components through Lua run in a Lab,
 * using simulated mouse input and stepped updates, then reads transform angles back as numbers.
 * The DragKnob prelude defines dragTo and builds a Panel agent with a colliding Knob child and a
 * follow-rotate component limited to 0..90. Tests append their own Lua to that prelude, so the
 * globals knob and fr come from it.
 */
using Xunit;

namespace VLabAbility.Tests
{
    public class DragTests
    {
        // 拖动到鼠标绕 Knob 屏幕点的角度 a（度）
        const string DragKnob = @"
            function dragTo(a, release)
                local c = Camera.main:WorldToScreenPoint(knob.transform.position)
                MouseDown(knob, c.x + 100, c.y)
                for s = 1, 10 do
                    local r = math.rad(a * s / 10)
                    MouseDrag(c.x + 100 * math.cos(r), c.y + 100 * math.sin(r))
                end
                if release then MouseUp(c.x, c.y + 100) end
            end
            panel = CreateAgent('Panel')
            knob = panel:AddChild('Knob')
            knob:AddComponent(luanet.ctype(BoxCollider))
            fr = panel:AddComponent('AgentComponent_VLabFollowRotate')
            assert(fr:Init('Knob', 2))
            assert(fr:SetRangle(0, 90))";

        /// <summary>
        /// Step(3) must bring the needle within 0.5 degrees of 30. A further Step(1) must leave the
        /// angle exactly equal, which shows the swing has stopped rather than just passing through
        /// 30.
        /// </summary>
        [Fact]
        public void XiaoCiZhenRotation_swings_the_needle_and_settles_on_the_angle()
        {
            using var lab = new Lab();
            lab.Run(@"
                compass = CreateAgent('Compass')
                needle = compass:AddChild('Needle')
                xcz = compass:AddComponent('AgentComponent_VLabXiaoCiZhenRotation')
                assert(xcz:Bind(compass.ownerID))
                assert(xcz:Create('Needle'))
                xcz:SetRotateAngle(30)
                Step(3)");
            Assert.Equal(30, lab.Num("needle.transform.localEulerAngles.y"), 0.5);
            double settled = lab.Num("needle.transform.localEulerAngles.y");
            lab.Run("Step(1)");
            Assert.Equal(settled, lab.Num("needle.transform.localEulerAngles.y"));
        }

        /// <summary>
        /// dragTo(50, false) moves the mouse around a 100-pixel circle about the knob's screen
        /// point in ten 5-degree steps, from angle 0 to 50, and does not release. While held, the
        /// knob must read 50. On MouseUp it must snap to 45, the gear nearest 50 among 0, 45 and
        /// 90.
        /// </summary>
        [Fact]
        public void FollowRotate_follows_the_drag_and_snaps_to_the_nearest_gear()
        {
            using var lab = new Lab();
            lab.Run(DragKnob + @"
                assert(fr:SetGears({0, 45, 90}))
                dragTo(50, false)
                during = knob.transform.localEulerAngles.z
                MouseUp(0, 0)");
            Assert.Equal(50, lab.Num("during"), 1);
            Assert.Equal(45, lab.Num("knob.transform.localEulerAngles.z"), 1);
        }

        /// <summary>
        /// A 120-degree drag passes the prelude's 0..90 range, so the knob must end at 90. With no
        /// gears set, the release leaves it there.
        /// </summary>
        [Fact]
        public void FollowRotate_clamps_to_the_range_and_without_gears_stays_on_release()
        {
            using var lab = new Lab();
            lab.Run(DragKnob + " dragTo(120, true)");
            Assert.Equal(90, lab.Num("knob.transform.localEulerAngles.z"), 1);
        }

        /// <summary>
        /// A 100-pixel horizontal drag must turn the ruler about local y only; x and z must stay 0
        /// to three decimal places.
        /// </summary>
        [Fact]
        public void SlideRotate_turns_the_ruler_about_its_axis_only()
        {
            using var lab = new Lab();
            lab.Run(@"
                bench = CreateAgent('Bench')
                ruler = bench:AddChild('Ruler')
                ruler:AddComponent(luanet.ctype(BoxCollider))
                sr = bench:AddComponent('AgentComponent_VLabSlideRotate')
                assert(sr:Init('Ruler', 1))
                MouseDown(ruler, 500, 500) MouseDrag(600, 500) MouseUp(600, 500)");
            Assert.NotEqual(0, lab.Num("ruler.transform.localEulerAngles.y"), 1);
            Assert.Equal(0, lab.Num("ruler.transform.localEulerAngles.x"), 3);
            Assert.Equal(0, lab.Num("ruler.transform.localEulerAngles.z"), 3);
        }
    }
}
