/*
 * Each test runs a Lua chunk that drives the tween component on a fresh lab, advances time with
 * Step, then reads transform values or Lua globals back through lab.Num and lab.Get. The expected
 * numbers follow from linear easing over the given time. Tweens that keep the default easing are
 * only checked after they have finished. The third argument of Assert.Equal is the number of
 * decimal places compared.
 */
using Xunit;

namespace VLabAbility.Tests
{
    public class TweenTests
    {
        /// <summary>
        /// The 'Cube' child is the target every test names. The component is bound to root's owner
        /// ID, and the assert makes the chunk fail if Bind does not return a truthy value.
        /// </summary>
        static Lab NewLab()
        {
            var lab = new Lab();
            lab.Run(@"
                root = CreateAgent('Root')
                cube = root:AddChild('Cube')
                tw = root:AddComponent('AgentComponent_VLabAbilityITween')
                assert(tw:Bind(root.ownerID))");
            return lab;
        }

        [Fact]
        public void MoveTo_reaches_the_target_in_time_and_calls_oncomplete_once_with_self()
        {
            using var lab = NewLab();
            // With linear easing from x = 0 to 2 over 1 s, half the time gives x = 1 and the full
            // second gives x = 2.
            lab.Run(@"
                calls = 0
                tw:MoveTo('Cube', {x = 2, time = 1, easetype = 'linear',
                    oncomplete = function(self) calls = calls + 1; gotSelf = (self == root.insTable) end})
                Step(0.5)");
            Assert.Equal(1, lab.Num("cube.transform.position.x"), 2);
            lab.Run("Step(0.5)");
            Assert.Equal(2, lab.Num("cube.transform.position.x"), 2);
            // This extra half second runs past the end, so the position must hold at 2 and
            // oncomplete must not fire a second time.
            lab.Run("Step(0.5)");
            Assert.Equal(2, lab.Num("cube.transform.position.x"), 4);
            Assert.Equal(1, lab.Num("calls"));
            Assert.Equal(true, lab.Get("gotSelf"));
        }

        [Fact]
        public void ValueTo_passes_the_value_to_onupdate_and_oncomplete()
        {
            using var lab = NewLab();
            lab.Run(@"
                tw:ValueTo('', {from = 10, to = 20, time = 1, easetype = 'linear',
                    onupdate = function(self, v) last = v end, oncomplete = function(self, v) final = v end})
                Step(0.5)");
            // 10 + (20 - 10) × 0.5 = 15. The next 0.6 s passes the end, so oncomplete gets exactly
            // the 'to' value.
            Assert.Equal(15, lab.Num("last"), 2);
            lab.Run("Step(0.6)");
            Assert.Equal(20, lab.Num("final"), 4);
        }

        [Fact]
        public void RotateBy_counts_turns_and_RotateTo_takes_the_short_way()
        {
            using var lab = NewLab();
            // A quarter turn is 0.25 × 360 = 90 degrees.
            lab.Run("tw:RotateBy('Cube', {y = 0.25, time = 1}) Step(1.1)");
            Assert.Equal(90, lab.Num("cube.transform.eulerAngles.y"), 2);
            // The path from 90 to -10 is -100 degrees rather than +260, so halfway with linear
            // easing gives 90 - 50 = 40.
            lab.Run("tw:RotateTo('Cube', {y = -10, time = 1, easetype = 'linear'}) Step(0.5)");
            Assert.Equal(40, lab.Num("cube.transform.eulerAngles.y"), 2);
        }

        [Fact]
        public void MoveFrom_starts_at_the_given_place_and_comes_back()
        {
            using var lab = NewLab();
            lab.Run("tw:MoveFrom('Cube', {y = 3, time = 1})");
            Assert.Equal(3, lab.Num("cube.transform.position.y"), 4);
            lab.Run("Step(1.1)");
            Assert.Equal(0, lab.Num("cube.transform.position.y"), 4);
        }

        [Fact]
        public void Pause_holds_Resume_goes_on_and_Stop_ends_the_childs_tweens()
        {
            using var lab = NewLab();
            // Scale goes from 1 to 3 linearly, giving 2 at 0.5 s, and the paused half second must
            // leave it there.
            lab.Run("tw:ScaleTo('Cube', {x = 3, time = 1, easetype = 'linear'}) Step(0.5) tw:Pause('Cube') Step(0.5)");
            Assert.Equal(2, lab.Num("cube.transform.localScale.x"), 2);
            lab.Run("tw:Resume('Cube') Step(0.3)");
            // Resume continues the same rate of 2 per second, so 0.3 s more gives 2 + 0.6 = 2.6.
            // After Stop the value stays at 2.6.
            Assert.Equal(2.6, lab.Num("cube.transform.localScale.x"), 2);
            lab.Run("tw:Stop('Cube') Step(0.5)");
            Assert.Equal(2.6, lab.Num("cube.transform.localScale.x"), 2);
        }

        [Fact]
        public void PingPong_turns_back_at_the_end()
        {
            using var lab = NewLab();
            lab.Run(@"tw:ValueTo('', {from = 0, to = 1, time = 0.5, easetype = 'linear', looptype = 'pingPong',
                onupdate = function(self, v) last = v end}) Step(0.6)");
            // 0.6 s is 0.1 s into the way back on a 0.5 s leg, so the value is 1 - 0.1 / 0.5 =
            // 0.8.
            Assert.Equal(0.8, lab.Num("last"), 2);
        }

        [Fact]
        public void ShakePosition_moves_the_child_then_puts_it_back()
        {
            using var lab = NewLab();
            lab.Run("tw:ShakePosition('Cube', {amount = Vector3(1, 1, 1), time = 0.5}) Step(0.1)");
            Assert.NotEqual(0, lab.Num("cube.transform.position.magnitude"));
            // This brings the total to 0.6 s, past the 0.5 s shake, and the child must end at the
            // origin again.
            lab.Run("Step(0.5)");
            Assert.Equal(0, lab.Num("cube.transform.position.magnitude"), 4);
        }
    }
}
