/*
 * Drives the adsorb and raycast components from Lua and checks the outcome. Each test builds a
 * fresh Lab, runs one of the two fixture scripts plus its own steps, then reads Lua values back
 * with Num or Get. In RackAndTube, rec skips self and appends the rest of its arguments as one
 * comma-joined string to log. Its drop helper places a tube at x, turns detection on, steps 0.1 s
 * and turns detection off, so one call acts as one release near the slot. RayTarget records hits
 * the same way, as tag, id, path and hit point.
 */
using UnityEngine;
using VLabGeneralAbility.Adsorb;
using Xunit;

namespace VLabAbility.Tests
{
    public class AdsorbRayTests
    {
        // 实体 1 = Rack（子物体 Slot 在 (1,0,0)、转 90°，每种方式接受 1 个 ShiGuan），实体 2 = Tube（ShiGuan，DIST 半径 0.2）
        const string RackAndTube = @"
            log = {}
            function rec(tag) return function(self, ...) local t = {tag} for i = 1, select('#', ...) do t[#t + 1] = tostring((select(i, ...))) end log[#log + 1] = table.concat(t, ',') end end
            rack = CreateAgent('Rack')
            slot = rack:AddChild('Slot')
            slot:AddComponent(luanet.ctype(BoxCollider))
            slot.transform.position = Vector3(1, 0, 0)
            slot.transform.rotation = Quaternion.Euler(0, 90, 0)
            pa = rack:AddComponent('AgentComponent_VLabParentAdsorb')
            assert(pa:Bind(1) and pa:Create(1, 'Slot', 'Rack'))
            pa:InitDistAdsorb('Slot', {ShiGuan = 1})
            function tube(name)
                local t = CreateAgent(name)
                t.agentObj:AddComponent(luanet.ctype(BoxCollider))
                local c = t:AddComponent('AgentComponent_VLabChildAdsorb')
                assert(c:Bind(t.ownerID) and c:Create(t.ownerID, '', 'ShiGuan'))
                c:InitDistAdsorb('', {'Rack'}, Vector3(0, 0, 0), 0.2)
                return t, c
            end
            tb, ca = tube('Tube')
            function drop(t, c, x) t.agentObj.transform.position = Vector3(x, 0, 0) c:ChildDetecting('', true) Step(0.1) c:ChildDetecting('', false) end";

        // 实体 1 = A（1 米碰撞盒在 (0,0,5)，带 RaycastInfo），实体 2 = 发射射线者
        const string RayTarget = @"
            hits = {}
            function rec(tag) return function(self, id, path, p) hits[#hits + 1] = table.concat({tag, id, path, p.x, p.y, p.z}, ',') end end
            a = CreateAgent('A')
            a.agentObj:AddComponent(luanet.ctype(BoxCollider))
            a.agentObj.transform.position = Vector3(0, 0, 5)
            ri = a:AddComponent('AgentComponent_VLabRaycastInfo')
            ri:Bind(1)
            ri:Create(1, '')
            ri:SetRaycastInfoCallback(rec('info'))
            ins = CreateAgent('Eye'):AddComponent('AgentComponent_VLabRaycastInspection')
            ins:Bind(2)
            i = ins:Create('')";

        [Fact]
        public void ChildAdsorb_dragged_by_the_mouse_near_the_slot_snaps_onto_it_on_release()
        {
            using var lab = new Lab();
            lab.Run(RackAndTube + @"
                ca:AddActionListener('', 0, rec('adsorbed'))
                tb.agentObj.transform.position = Vector3(3, 0, 0)
                local s = Camera.main:WorldToScreenPoint(Vector3(3, 0, 0))
                local e = Camera.main:WorldToScreenPoint(Vector3(1.1, 0.05, 0))
                MouseDown(tb.agentObj, s.x, s.y)
                MouseDrag(e.x, e.y)
                Step(0.1)
                MouseUp(e.x, e.y)");
            // The drag ends at the screen point of (1.1, 0.05, 0), about 0.11 from the slot at (1,
            // 0, 0) and so inside the tube's 0.2 radius; on release the tube is expected at the
            // slot's position with its 90° yaw.
            Assert.Equal(1, lab.Num("tb.agentObj.transform.position.x"), 4);
            Assert.Equal(0, lab.Num("tb.agentObj.transform.position.y"), 4);
            Assert.Equal(90, lab.Num("tb.agentObj.transform.eulerAngles.y"), 3);
            // Read as the listener's arguments: tube id 2, empty child path, rack id 1, path Slot,
            // mode DIST, true and Adsorb.
            Assert.Equal("adsorbed,2,,1,Slot,DIST,true,Adsorb", lab.Get("log[1]"));
        }

        [Fact]
        public void ParentAdsorb_Load_snaps_the_child_without_detection_and_records_the_relation()
        {
            using var lab = new Lab();
            lab.Run(RackAndTube + @"
                pa:AddActionListener('Slot', 0, rec('loaded'))
                tb.agentObj.transform.position = Vector3(9, 9, 9)
                pa:Load('Slot', 2, '', 'DIST')");
            // Load gets the tube at (9, 9, 9), far outside any radius, so the snap to x = 1 and
            // the recorded relation come without distance detection.
            Assert.Equal(true, lab.Get("pa:IsAdsorbRelation('Slot', 1, 'Slot', 2, '')"));
            Assert.Equal(1, lab.Num("tb.agentObj.transform.position.x"), 4);
            // The slot's kind 0 listener fires for Load with the same argument string a mouse drop
            // gives.
            Assert.Equal("loaded,2,,1,Slot,DIST,true,Adsorb", lab.Get("log[1]"));
        }

        [Fact]
        public void A_slot_takes_no_more_children_than_its_count_nor_any_while_it_refuses()
        {
            using var lab = new Lab();
            lab.Run(RackAndTube + @"
                t2, c2 = tube('Tube2')
                pa:SetCanAdsorb('Slot', false)
                drop(tb, ca, 1.1)
                x1 = tb.agentObj.transform.position.x
                pa:SetCanAdsorb('Slot', true)
                drop(tb, ca, 1.1)
                drop(t2, c2, 1.05)");
            // While the slot refuses, the tube stays where drop left it at 1.1; once allowed, the
            // same drop snaps it to 1.
            Assert.Equal(1.1, lab.Num("x1"), 4);
            Assert.Equal(1, lab.Num("tb.agentObj.transform.position.x"), 4);
            // Tube2 at 1.05 is within reach, but the slot's count of 1 is already taken, so it
            // stays put.
            Assert.Equal(1.05, lab.Num("t2.agentObj.transform.position.x"), 4);
            lab.Run("pa:ChangeChildSettings('Slot', 0, {ShiGuan = 2}) drop(t2, c2, 1.05)");
            // Raising the ShiGuan count to 2 lets the same drop put Tube2 on the slot as well.
            Assert.Equal(1, lab.Num("t2.agentObj.transform.position.x"), 4);
        }

        [Fact]
        public void A_slot_keeps_its_DIST_radius_when_another_mode_is_set_on_it()
        {
            using var lab = new Lab();
            lab.Run(RackAndTube + @"
                pa:InitDistAdsorb('Slot', {ShiGuan = 1}, 0.5)
                pa:InitViewAdsorb('Slot', {ShiGuan = 1})
                drop(tb, ca, 1.4)");
            // A drop at 1.4 is 0.4 away: beyond the tube's own 0.2 but inside the slot's 0.5. The
            // snap to x = 1 shows that the 0.5 still holds after InitViewAdsorb.
            Assert.Equal(1, lab.Num("tb.agentObj.transform.position.x"), 4);
        }

        [Fact]
        public void Dragging_a_snapped_child_again_detaches_it_and_tells_the_parent()
        {
            using var lab = new Lab();
            lab.Run(RackAndTube + @"
                pa:AddActionListener('Slot', 1, rec('removed'))
                drop(tb, ca, 1.1)
                ca:ChildDetecting('', true)");
            // Turning detection on again, as a drag start does, is expected to end the relation
            // and fire the slot's kind 1 listener with false and Remove.
            Assert.Equal(false, lab.Get("ca:IsAdsorbRelation('', 2, '', 1, 'Slot')"));
            Assert.Equal("removed,2,,1,Slot,DIST,false,Remove", lab.Get("log[1]"));
        }

        [Fact]
        public void With_two_slots_in_reach_the_child_takes_the_higher_priority_one()
        {
            using var lab = new Lab();
            lab.Run(RackAndTube + @"
                box = CreateAgent('Box')
                pb = box:AddComponent('AgentComponent_VLabParentAdsorb')
                pb:Bind(3) pb:Create(3, '', 'Box')
                pb:InitDistAdsorb('', {ShiGuan = 1})
                box.agentObj.transform.position = Vector3(1.3, 0, 0)
                ca:InitDistAdsorb('', {'Rack', 'Box'}, Vector3(0, 0, 0), 0.2)
                assert(ca:SetPriority('', {Box = 5, Rack = 1}))
                drop(tb, ca, 1.12)");
            // The tube at 1.12 is 0.12 from the slot and 0.18 from the box, both within 0.2. It
            // goes to the box at 1.3, the farther one, because Box has priority 5 against Rack's
            // 1.
            Assert.Equal(1.3, lab.Num("tb.agentObj.transform.position.x"), 4);
        }

        [Fact]
        public void A_child_with_its_priorities_cleared_still_snaps_onto_a_slot_in_reach()
        {
            using var lab = new Lab();
            lab.Run(RackAndTube + @"
                assert(not ca:SetPriority('', nil))
                drop(tb, ca, 1.1)");
            // SetPriority with nil returns false, yet the drop at 1.1 still snaps the tube to the
            // slot at x = 1.
            Assert.Equal(1, lab.Num("tb.agentObj.transform.position.x"), 4);
        }

        [Fact]
        public void A_slot_keeps_its_DIST_tag_to_DIST_and_takes_an_untagged_child_in_another_mode()
        {
            using var lab = new Lab();
            lab.Run(RackAndTube + @"
                pa:InitDistAdsorb('Slot', {ShiGuan = 1}, -1, 'Glass')
                pa:InitSurfaceAdsorb('Slot', {ShiGuan = 1})
                ca:InitSurfaceAdsorb('', {'Rack'}, 0, 0.05, 1, 0)
                drop(tb, ca, 1.3)");
            // The slot's DIST setup carries the tag Glass and radius -1. The untagged tube, set
            // for surface mode, still snaps from 1.3 to 1.
            Assert.Equal(1, lab.Num("tb.agentObj.transform.position.x"), 4);
        }

        [Fact]
        public void In_view_mode_the_camera_ray_finds_the_slot_and_the_ghost_shows_until_release()
        {
            using var lab = new Lab();
            lab.Run(RackAndTube + @"
                pa:InitViewAdsorb('Slot', {ShiGuan = 1})
                ca:InitViewAdsorb('', {'Rack'}, '', 0, 2)
                tb.agentObj.transform.position = Vector3(0.5, 0, -5)
                ca:ChildDetecting('', true)
                Step(0.1)");
            // The component is read from C# because GhostActive is checked directly rather than
            // through Lua.
            ChildAdsorb child = ((GameObject)lab.Get("tb.agentObj")).GetComponent<ChildAdsorb>();
            // The tube starts at (0.5, 0, -5), away from the slot; after one 0.1 s step with
            // detection on, the ghost is showing.
            Assert.True(child.GhostActive);
            lab.Run("ca:ChildDetecting('', false)");
            // Ending detection hides the ghost and moves the tube onto the slot at x = 1, z = 0.
            Assert.False(child.GhostActive);
            Assert.Equal(1, lab.Num("tb.agentObj.transform.position.x"), 4);
            Assert.Equal(0, lab.Num("tb.agentObj.transform.position.z"), 4);
        }

        [Fact]
        public void RaycastInfo_is_told_where_the_test_ray_hit_it()
        {
            using var lab = new Lab();
            lab.Run(RayTarget + " ins:RaycastTest(i, Vector3(0, 0, 0), Vector3(0, 0, 1), 10, 0)");
            Assert.Equal(1, lab.Num("#hits"));
            // A ray from the origin along +z meets the 1 m box centred at z = 5 on its near face
            // at 4.5. The callback gets id 1, the empty path and that point.
            Assert.Equal("info,1,,0.0,0.0,4.5", lab.Get("hits[1]"));
        }

        [Fact]
        public void RaycastInspection_reports_the_hit_and_nothing_when_the_ray_falls_short_or_looks_on_another_layer()
        {
            using var lab = new Lab();
            lab.Run(RayTarget + @"
                ins:SetInspectionAction(i, rec('inspect'))
                ins:RaycastTest(i, Vector3(0, 0, 0), Vector3(0, 0, 2), 4, 0)
                ins:RaycastTest(i, Vector3(0, 0, 0), Vector3(0, 0, 2), 10, 3)
                ins:RaycastTest(i, Vector3(0, 0, 0), Vector3(0, 0, 2), 10, 0)");
            // The first ray stops at 4, short of the face at 4.5, and the second passes 3 as its
            // layer argument. Direction (0, 0, 2) is not unit length, yet the third ray still hits
            // at 4.5.
            Assert.Equal(2, lab.Num("#hits"));
            // Two entries are expected, the first tagged inspect, because the fixture's info
            // callback records too, so a single hit can yield both.
            Assert.Equal("inspect,1,,0.0,0.0,4.5", lab.Get("hits[1]"));
        }
    }
}
