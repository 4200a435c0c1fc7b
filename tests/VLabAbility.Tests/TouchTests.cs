/*
 * Exercises the VLab contact components in pairs, with an Info component on entity A and a Touch
 * component on entity B, for collision, closeness and friction; each pair reports through Lua
 * callbacks. The string constants are Lua setup fragments concatenated in front of each test
 * script. ColPair already contains TwoBodies, but ClosePair and FrictionPair must follow it
 * because they use its globals a, b, moveB and rec. rec(tag) builds a callback that logs the tag
 * and every argument after self, joined by commas. Tests move B and advance the lab with Frame or
 * Step, then read that log.
 */
using Xunit;

namespace VLabAbility.Tests
{
    public class TouchTests
    {
        // 实体 1 = A（原点处 1 米碰撞盒），实体 2 = B（子物体 Tip 带碰撞盒），B 在 x = 5；log 记下回调
        const string TwoBodies = @"
            log = {}
            function rec(tag) return function(self, ...) log[#log + 1] = table.concat({tag, ...}, ',') end end
            function count(tag) local n = 0 for _, l in ipairs(log) do if l:find('^' .. tag) then n = n + 1 end end return n end
            a = CreateAgent('A')
            a.agentObj:AddComponent(luanet.ctype(BoxCollider))
            b = CreateAgent('B')
            b:AddChild('Tip'):AddComponent(luanet.ctype(BoxCollider))
            b.agentObj.transform.position = Vector3(5, 0, 0)
            function moveB(x) b.agentObj.transform.position = Vector3(x, 0, 0) end";

        /// <summary>
        /// Adds a ColInfo on A's root (empty path) and a ColTouch on B's Tip, then links the touch
        /// to entity 2's Tip with SetColInfo; i and t hold the returned ids.
        /// </summary>
        const string ColPair = TwoBodies + @"
            ci = a:AddComponent('AgentComponent_VLabColInfo')
            ci:Bind(1)
            i = ci:Create(1, '')
            ct = b:AddComponent('AgentComponent_VLabColTouch')
            ct:Bind(2)
            t = ct:InitCollision('Tip')
            ct:SetColInfo(t, 2, 'Tip')";

        /// <summary>
        /// Gives B's root its own 1 m collider and moves B to x = 3, then creates a CloseInfo on
        /// A's root and a CloseTouch on B's root.
        /// </summary>
        const string ClosePair = @"
            b.agentObj:AddComponent(luanet.ctype(BoxCollider))
            moveB(3)
            ci = a:AddComponent('AgentComponent_VLabCloseInfoCtrl')
            ci:Bind(1)
            i = ci:CreatCloseInfo(1, '')
            ct = b:AddComponent('AgentComponent_VLabCloseTouchCtrl')
            ct:Bind(2)
            t = ct:CreatCloseTouch(2, '')";

        // B 的 Tip 作为摩擦物，在 A 里来回擦 n 帧
        const string FrictionPair = @"
            fi = a:AddComponent('AgentComponent_VLabFrictionInfo')
            fi:Bind(1)
            i = fi:CreateFrictionInfo(1, '')
            ft = b:AddComponent('AgentComponent_VLabFrictionTouch')
            ft:Bind(2)
            t = ft:InitFriction(2, 'Tip', 0.1, 3)
            function rub(n) for k = 1, n do moveB(k % 2 == 0 and 0.3 or -0.3) Frame(0.02) end end";

        [Fact]
        public void ColInfo_fires_enter_once_when_a_ColTouch_shell_overlaps_it()
        {
            using var lab = new Lab();
            // Nothing overlaps while B is at x = 5; at x = 0.5 the Tip box spans 0 to 1 and
            // overlaps A's box, which spans -0.5 to 0.5.
            lab.Run(ColPair + " ci:SetEnterAction(i, rec('enter')) Step(0.1) moveB(0.5) Step(0.1)");
            Assert.Equal(1, lab.Num("#log"));
            // The entry carries B's entity 2, the path 'Tip' and an empty last argument.
            Assert.Equal("enter,2,Tip,", lab.Get("log[1]"));
        }

        [Fact]
        public void ColTouch_reports_enter_stay_and_exit_with_the_ColInfo_it_touches()
        {
            using var lab = new Lab();
            lab.Run(ColPair + @"
                ct:SetEnterAction(t, rec('enter')) ct:SetStayAction(t, rec('stay')) ct:SetExitAction(t, rec('exit'))
                moveB(0.5) Step(0.1) moveB(5) Frame(0.02)");
            // Seen from the touch side, the arguments are A's entity 1, its empty path and the Tip
            // path.
            Assert.Equal("enter,1,,Tip", lab.Get("log[1]"));
            // Four stay calls follow the enter during the 0.1 s step, and the move back to x = 5
            // ends the log with exit.
            Assert.Equal(4, lab.Num("count('stay')"));
            Assert.Equal("exit,1,,Tip", lab.Get("log[#log]"));
        }

        [Fact]
        public void ColTouch_ClearAllData_forgets_without_exit_and_WillDestroy_removes_the_shell()
        {
            using var lab = new Lab();
            lab.Run(ColPair + @"
                ct:SetStayAction(t, rec('stay')) ct:SetExitAction(t, rec('exit'))
                moveB(0.5) Frame(0.02) ct:ClearAllData(t) Step(0.1) moveB(5) Frame(0.02)
                ct:WillDestroy(t) Frame(0.02)");
            // An empty log shows that after ClearAllData neither stay nor exit fired, even though
            // B stayed inside A for the whole step.
            Assert.Equal(0, lab.Num("#log"));
            // WillDestroy removes B's child named ColTouch.
            Assert.Equal(true, lab.Get("b.agentObj.transform:Find('ColTouch') == nil"));
        }

        [Fact]
        public void CloseInfo_fires_begin_when_a_CloseTouch_comes_within_its_distance()
        {
            using var lab = new Lab();
            // With a distance of 0.5, the gap between A's face at 0.5 and B's near face is 0.6 at
            // x = 1.6, which is too far, and 0.3 at x = 1.3, which is near enough; begin fires
            // once across the following step.
            lab.Run(TwoBodies + ClosePair + " ci:SetDistance(i, 0.5) ci:SetOnBeginByClose(i, rec('begin')) moveB(1.6) Frame(0.02) moveB(1.3) Step(0.1)");
            Assert.Equal(1, lab.Num("#log"));
            // The arguments are B's entity 2 and its empty path.
            Assert.Equal("begin,2,", lab.Get("log[1]"));
        }

        [Fact]
        public void CloseTouch_fires_begin_once_on_every_frame_inside_and_end_on_leaving()
        {
            using var lab = new Lab();
            lab.Run(TwoBodies + ClosePair + @"
                ci:SetDistance(i, 0.5)
                ct:SetOnBeginClose(t, rec('begin')) ct:SetOnClose(t, rec('on')) ct:SetOnEndClose(t, rec('end'))
                moveB(1.3) Step(0.06) moveB(1.6) Frame(0.02)");
            // Entering range at 1.3 gives begin first, then three 'on' calls during the 0.06 s
            // step, then end when B moves back to 1.6, for five entries in all.
            Assert.Equal("begin,1,", lab.Get("log[1]"));
            Assert.Equal(3, lab.Num("count('on')"));
            Assert.Equal("end,1,", lab.Get("log[#log]"));
            Assert.Equal(5, lab.Num("#log"));
        }

        [Fact]
        public void Close_without_a_distance_needs_contact_and_ignores_its_own_entity()
        {
            using var lab = new Lab();
            // A has no distance set here, so at x = 1.05 (a gap of 0.05) nothing fires, and at
            // 0.95 the boxes overlap and begin fires; B's own CloseInfo with distance 10 is
            // ignored because it sits on the same entity.
            lab.Run(TwoBodies + ClosePair + @"
                ct:SetOnBeginClose(t, rec('begin'))
                own = b:AddComponent('AgentComponent_VLabCloseInfoCtrl')
                own:Bind(2)
                own:SetDistance(own:CreatCloseInfo(2, 'Tip'), 10)
                moveB(1.05) Frame(0.02)
                near = #log
                moveB(0.95) Frame(0.02)");
            Assert.Equal(0, lab.Num("near"));
            Assert.Equal(1, lab.Num("#log"));
        }

        [Fact]
        public void FrictionInfo_fires_begin_once_while_a_FrictionTouch_rubs_it()
        {
            using var lab = new Lab();
            // Mode 1 lets rubbing count without the mouse; fifty rubs between x = ±0.3 still give
            // the info side a single begin.
            lab.Run(TwoBodies + FrictionPair + " fi:SetOnBenginByFriction(i, rec('begin')) ft:SetFrictionMode(t, 1) moveB(0.3) Frame(0.02) rub(50)");
            Assert.Equal(1, lab.Num("#log"));
            Assert.Equal("begin,2,Tip,", lab.Get("log[1]"));
            Assert.Equal(0, lab.Num("fi:CreateFrictionInfo(1, nil)"));   // nil 同 ''：根物体上已有一个
        }

        [Fact]
        public void FrictionTouch_begins_after_count_rubs_heats_every_interval_and_ends_when_still()
        {
            using var lab = new Lab();
            lab.Run(TwoBodies + FrictionPair + @"
                ft:SetFrictionMode(t, 1)
                ft:SetOnBenginFriction(t, rec('begin')) ft:SetOnFriction(t, rec('on')) ft:SetOnEndFriction(t, rec('end'))
                moveB(0.3) Frame(0.02) rub(2)
                early = #log
                rub(48) Step(0.2)");
            // The first move and two rubs are not yet enough to begin, given the count of 3 passed
            // to InitFriction.
            Assert.Equal(0, lab.Num("early"));
            Assert.Equal("begin,1,,Tip", lab.Get("log[1]"));
            // About 1 s of rubbing (fifty frames of 0.02 s) with the 0.1 interval gives nine or
            // ten 'on' calls, and standing still through the final step ends the friction.
            Assert.InRange(lab.Num("count('on')"), 9, 10);
            Assert.Equal("end,1,,Tip", lab.Get("log[#log]"));
        }

        [Fact]
        public void FrictionTouch_keeps_rubbing_when_it_leaves_one_of_two_colliders_of_the_same_object()
        {
            using var lab = new Lab();
            // Side's collider spans x = 0.7 to 1.7, so rubbing between 0.6 and 0.7 keeps the Tip
            // touching both A and Side; rubbing between -0.3 and 0 then leaves Side but stays
            // inside A.
            lab.Run(TwoBodies + FrictionPair + @"
                side = a:AddChild('Side') side:AddComponent(luanet.ctype(BoxCollider)) side.transform.position = Vector3(1.2, 0, 0)
                ft:SetFrictionMode(t, 1) ft:SetOnFriction(t, rec('on')) ft:SetOnEndFriction(t, rec('end'))
                for k = 1, 20 do moveB(k % 2 == 0 and 0.6 or 0.7) Frame(0.02) end
                before = count('on')
                for k = 1, 20 do moveB(k % 2 == 0 and -0.3 or 0) Frame(0.02) end");
            // Leaving only one of A's two colliders must not end the friction, and 'on' calls keep
            // coming.
            Assert.Equal(0, lab.Num("count('end')"));
            Assert.True(lab.Num("count('on')") > lab.Num("before"));
        }

        [Fact]
        public void FrictionTouch_in_button_mode_rubs_only_while_the_mouse_is_held()
        {
            using var lab = new Lab();
            // Without SetFrictionMode the touch waits for a held mouse button: ten rubs log
            // nothing, and rubbing between MouseDown and MouseUp gives one begin.
            lab.Run(TwoBodies + FrictionPair + @"
                ft:SetOnBenginFriction(t, rec('begin'))
                moveB(0.3) Frame(0.02) rub(10)
                up = #log
                MouseDown(nil, 0, 0) rub(10) MouseUp(0, 0)");
            Assert.Equal(0, lab.Num("up"));
            Assert.Equal(1, lab.Num("#log"));
        }
    }
}
