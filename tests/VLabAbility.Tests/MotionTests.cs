/*
 * Runs Lua scripts in a Lab to check the pointer-rotation component: the needle turns about its
 * local z at a fixed rate, stops at the requested angle, clamps requests past its range, and
 * rejects both rotation before Init and a repeated Init.
 */
using Xunit;

namespace VLabAbility.Tests
{
    public class MotionTests
    {
        [Fact]
        public void PointerRotation_turns_the_needle_at_its_speed_and_stops_at_the_clamp()
        {
            using var lab = new Lab();
            lab.Run(@"
                meter = CreateAgent('Meter')
                needle = meter:AddChild('Needle')
                pr = meter:AddComponent('AgentComponent_VLabPointerRotation')
                assert(pr:Bind(meter.ownerID))
                assert(pr:Init('Needle', 0, 90, 2, 90))
                assert(pr:PointerRotate(60))
                Step(0.5)");
            // After 0.5 s the needle stands at 45 degrees, a rate of 90 degrees per second; the
            // next 0.5 s would carry it to 90, yet it halts at the requested 60.
            Assert.Equal(45, lab.Num("needle.transform.localEulerAngles.z"), 1);
            lab.Run("Step(0.5)");
            Assert.Equal(60, lab.Num("needle.transform.localEulerAngles.z"), 1);
            Assert.Equal(0, lab.Num("needle.transform.localEulerAngles.x"), 3);
            Assert.Equal(0, lab.Num("needle.transform.localEulerAngles.y"), 3);
            // A target of 200 is clamped, so the needle ends at 90.
            lab.Run("pr:PointerRotate(200) Step(1)");
            Assert.Equal(90, lab.Num("needle.transform.localEulerAngles.z"), 1);
        }

        [Fact]
        public void PointerRotation_second_Init_is_refused_and_rotate_before_Init_fails()
        {
            using var lab = new Lab();
            lab.Run(@"
                meter = CreateAgent('Meter')
                meter:AddChild('Needle')
                pr = meter:AddComponent('AgentComponent_VLabPointerRotation')
                early = pr:PointerRotate(10)
                first = pr:Init('Needle', 0, 90, 2, 90)
                second = pr:Init('Needle', 0, 90, 2, 90)");
            Assert.Equal(false, lab.Get("early"));
            Assert.Equal(true, lab.Get("first"));
            Assert.Equal(false, lab.Get("second"));
        }
    }
}
