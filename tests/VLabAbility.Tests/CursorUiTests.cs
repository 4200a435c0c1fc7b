/*
 * Tests the cursor abilities, which keep a registry of named cursors with levels and show the
 * active cursor with the lowest level. It also tests link relations between two entities and UI
 * controls that turn or slide a part from a scrollbar. Cursor tests build their Lab through
 * CursorLab, and the older cursor interfaces are resolved from the Autofac container instead of
 * through an entity. The UI tests set Scrollbar.value and check the moved transform, the snapped
 * value and the progress passed to Lua callbacks.
 */
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace VLabAbility.Tests
{
    public class CursorUiTests
    {
        /// <summary>
        /// Passes when the two vectors are less than 1e-4 apart, allowing float error from
        /// rotations.
        /// </summary>
        static void Near(Vector3 expected, object actual) => Assert.True((expected - (Vector3)actual).magnitude < 1e-4f, $"{expected} != {actual}");

        // 光标注册表（CursorUtility、容器里的 CursorMgr）是全程序单例：每个光标测试从新的程序状态开始（容器由 Lab 换新）
        static Lab CursorLab()
        {
            // Reflection writes null into private static fields. Type.GetType returns null for a
            // renamed type, so such a change shows up here as a NullReferenceException.
            Type.GetType("IxroTix.CursorUtility, VLabAbility").GetField("manager", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            Type.GetType("VLabInteractiveAbility.BaseOperateCursorObj, VLabAbility").GetField("_shown", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            return new Lab();
        }

        /// <summary>
        /// Registers cursor a with level 2 and hotspot (1, 2), and cursor b with level 1, hotspot
        /// (3, 4) and left and right models. b's lower level lets it win when both are active.
        /// </summary>
        const string Cursors = @"
            lab = CreateAgent('Lab')
            cs = lab:AddComponent('AgentComponent_VLabCursorStyle')
            cs:AddCursor('a', 'Cursor/a', Vector2(1, 2), '', '', Vector3(0, 0, 0), 2)
            cs:AddCursor('b', 'Cursor/b', Vector2(3, 4), 'left', 'right', Vector3(0, 0, 0.1), 1)";

        [Fact]
        public void CursorStyle_shows_the_active_cursor_of_lowest_level_and_tells_lua()
        {
            using var lab = CursorLab();
            lab.Run(Cursors + @"
                cs:AddCursorChangeAction(function(self, last, cur) got = {self == lab.insTable, last, cur} end)
                cs:SetActiveCursor('a')
                cs:SetActiveCursor('b')");
            // With both active, b is shown and its hotspot goes to Cursor.hotspot. The change
            // action gets the entity's insTable, the previous name a and the new name b.
            Assert.Equal("b", lab.Get("cs:currentCursor(0)"));
            Assert.Equal(new object[] { true, "a", "b" }, new[] { lab.Get("got[1]"), lab.Get("got[2]"), lab.Get("got[3]") });
            Assert.Equal(new Vector2(3, 4), Cursor.hotspot);
            lab.Run("cs:DisactiveCursor('b')");
            Assert.Equal("a", lab.Get("cs:currentCursor(0)"));
            // currentCursor takes an index; with only a left active, index 1 is empty.
            Assert.Null(lab.Get("cs:currentCursor(1)"));
        }

        [Fact]
        public void CursorStyle_removes_a_cursor_only_when_both_parts_are_gone()
        {
            using var lab = CursorLab();
            lab.Run(Cursors + "cs:RemoveCursor('b', 0)");
            // RemoveCursor with part 0 clears only the texture path and keeps the models. Part 1
            // removes the rest, so the entry is gone and only a is counted.
            Assert.Equal("", lab.Get("cs:GetCursorInfo('b').texPath"));
            Assert.Equal("left", lab.Get("cs:GetCursorInfo('b').leftModel"));
            lab.Run("cs:RemoveCursor('b', 1)");
            Assert.Null(lab.Get("cs:GetCursorInfo('b')"));
            Assert.Equal(1.0, lab.Num("cs:GetCount()"));
        }

        [Fact]
        public void CursorStyle_activates_a_cursor_twice_and_shows_the_default_cursor_when_none_is_active()
        {
            using var lab = CursorLab();
            lab.Run(Cursors + @"
                Resources.Register('Cursor/a', Texture2D(8, 8))
                cs:AddCursorChangeAction(function(self, last, cur) got = {last, cur} end)
                cs:SetActiveCursor('a')
                cs:SetActiveCursor('a')
                cs:DisactiveCursor('a')");
            // Activating a twice and deactivating it once leaves nothing active, so repeated
            // activation does not stack. The change action reports a to nil, and Cursor.texture is
            // null.
            Assert.Null(lab.Get("cs:currentCursor(0)"));
            Assert.Equal("a", lab.Get("got[1]"));
            Assert.Null(lab.Get("got[2]"));
            Assert.Null(Cursor.texture);
            lab.Run("cs:SetActiveCursor('b')");
            // b can still be activated after a was the last active cursor.
            Assert.Equal("b", lab.Get("cs:currentCursor(0)"));
        }

        // 旧接口（ICursorManagerAction、ICursorStyleAction）没有组件，如组件的 GetAction 一样从容器取得
        static T Action<T>() => Autofac.ResolutionExtensions.Resolve<T>(Autofac.DependencyInjection.Container);

        [Fact]
        public void CursorManager_changes_the_cursor_with_no_change_listener()
        {
            using var lab = CursorLab();
            // The older manager takes only name, path and level. b with level 1 again wins over a
            // with level 2, and no change action has to be registered.
            var cm = Action<IxroTix.ICursorManagerAction>();
            cm.AddCursor("a", "Cursor/a", 2);
            cm.AddCursor("b", "Cursor/b", 1);
            cm.SetActiveCursor("a");
            cm.SetActiveCursor("b");
            Assert.Equal("b", cm.currentCursor());
            cm.DisactiveCursor("b");
            Assert.Equal("a", cm.currentCursor());
        }

        [Fact]
        public void CursorStyleAction_deletes_a_cursor_by_name()
        {
            using var lab = CursorLab();
            var st = Action<IxroTix.ICursorStyleAction>();
            st.Init();
            st.RigisterCursor("x", "Cursor/x", 0);
            Assert.True(st.DeleteCursor("x"));
            Assert.False(st.CheckStyleExit("x"));
        }

        [Fact]
        public void CursorObj_shows_the_cursor_of_each_phase_of_operating_the_child()
        {
            using var lab = CursorLab();
            lab.Run(Cursors + @"
                cs:AddCursor('c', 'Cursor/c', Vector2(0, 0), '', '', Vector3(0, 0, 0), 0)
                dev = CreateAgent('Device')
                btn = dev:AddChild('Btn')
                btn:AddComponent(luanet.ctype(BoxCollider))
                co = dev:AddComponent('AgentComponent_VLabCursorObj')
                co:Bind(dev.ownerID)
                ok = co:Init('Btn', 'a', 'b', 'c')
                MouseOver(btn, 10, 10)");
            Assert.Equal(true, lab.Get("ok"));
            // Init names the child to watch and a cursor for each phase: a while hovering, b while
            // pressed, c after release. Moving off the child while pressed keeps b until the
            // release.
            Assert.Equal("a", lab.Get("cs:currentCursor(0)"));
            lab.Run("MouseDown(btn, 10, 10)");
            Assert.Equal("b", lab.Get("cs:currentCursor(0)"));
            lab.Run("MouseOver(nil, 50, 50)");
            Assert.Equal("b", lab.Get("cs:currentCursor(0)"));
            lab.Run("MouseUp(50, 50)");
            Assert.Equal("c", lab.Get("cs:currentCursor(0)"));
            // 另一物体的结束光标不残留；共用光标的物体不重复激活
            lab.Run(@"
                for i = 11, 13 do cs:AddCursor(tostring(i), 'Cursor/' .. i, Vector2(0, 0), '', '', Vector3(0, 0, 0), 1) end
                function Device(name, path, b, o, e)
                    local d = CreateAgent(name)
                    local child = d:AddChild(path)
                    child:AddComponent(luanet.ctype(BoxCollider))
                    d:AddComponent('AgentComponent_VLabCursorObj'):Init(path, b, o, e)
                    return child
                end
                knob = Device('Dial', 'Knob', 11, 12, 13)
                btn2 = Device('Device2', 'Btn2', 'a', 'b', 'c')
                MouseDown(knob, 10, 10)
                MouseUp(10, 10)");
            // Releasing the knob leaves its end cursor 13. Hovering btn then shows a in its place,
            // so one object's end cursor does not linger over another.
            Assert.Equal("13", lab.Get("cs:currentCursor(0)"));
            lab.Run("MouseOver(btn, 10, 10)");
            Assert.Equal("a", lab.Get("cs:currentCursor(0)"));
            // btn2 shares a, b and c with btn, and its press and release still end on c.
            lab.Run("MouseDown(btn2, 10, 10) MouseUp(10, 10)");
            Assert.Equal("c", lab.Get("cs:currentCursor(0)"));
        }

        /// <summary>
        /// Links B under A through the entity roots (empty child path), with B starting at (2, 0,
        /// 0).
        /// </summary>
        const string Link = @"
            a = CreateAgent('A')
            b = CreateAgent('B')
            b.agentObj.transform.position = Vector3(2, 0, 0)
            la = a:AddComponent('AgentComponent_VLabLinkRelation')
            lb = b:AddComponent('AgentComponent_VLabLinkRelation')
            la:Bind(a.ownerID)
            lb:Bind(b.ownerID)
            p = la:CreateParentLink('')
            c = lb:CreateChildLink('')
            la:BuildLinkRelation(p, c)";

        [Fact]
        public void LinkRelation_child_keeps_its_pose_relative_to_the_parent()
        {
            using var lab = new Lab();
            lab.Run(Link + @"
                a.agentObj.transform.position = Vector3(1, 0, 0)
                a.agentObj.transform.rotation = Quaternion.Euler(0, 90, 0)
                Frame(0.02)");
            // Moving A to (1, 0, 0) and turning it 90° about y carries B's offset (2, 0, 0) to (0,
            // 0, -2). B ends at (1, 0, -2) with yaw 90.
            Near(new Vector3(1, 0, -2), lab.Get("b.agentObj.transform.position"));
            Assert.Equal(90, lab.Num("b.agentObj.transform.eulerAngles.y"), 3);
            // A missing child path makes both Create calls return 0, so their sum is 0.
            Assert.Equal(0, lab.Num("la:CreateParentLink('Nope')") + lab.Num("lb:CreateChildLink('Nope')"));   // 没有这个子物体
        }

        [Fact]
        public void LinkRelation_locks_refresh_and_break()
        {
            using var lab = new Lab();
            lab.Run(Link + @"
                la:SetParentAffectChild(p, false)
                a.agentObj.transform.position = Vector3(5, 0, 0)
                Frame(0.02)");
            // With parent-affects-child off, moving A to (5, 0, 0) leaves B at (2, 0, 0).
            // RefreshPosition then applies the stored offset once, giving 5 + 2 = 7 on x.
            Near(new Vector3(2, 0, 0), lab.Get("b.agentObj.transform.position"));
            lab.Run("la:RefreshPosition(p)");
            Near(new Vector3(7, 0, 0), lab.Get("b.agentObj.transform.position"));
            lab.Run(@"
                la:SetParentAffectChild(p, true)
                lb:SetChildFollowParent(c, false)
                a.agentObj.transform.position = Vector3(0, 3, 0)
                Frame(0.02)");
            // Turning off follow on the child side also keeps B still, even though the parent side
            // affects the child again.
            Near(new Vector3(7, 0, 0), lab.Get("b.agentObj.transform.position"));
            lab.Run(@"
                lb:SetChildFollowParent(c, true)
                la:BreakLinkRelation(p, c)
                Frame(0.02)");
            // After BreakLinkRelation the link no longer moves B, even with both switches back on.
            Near(new Vector3(7, 0, 0), lab.Get("b.agentObj.transform.position"));
        }

        [Fact]
        public void UIGearSelectCtrl_turns_the_knob_to_the_selected_gear()
        {
            using var lab = new Lab();
            lab.Run(@"
                import('UnityEngine', 'UnityEngine.UI')
                sel = CreateAgent('Selector')
                label = sel:AddChild('UI/Label'):AddComponent(luanet.ctype(Text))
                bar = sel:AddChild('UI/Scroll'):AddComponent(luanet.ctype(Scrollbar))
                knob = sel:AddChild('Knob')
                gs = sel:AddComponent('AgentComponent_VLabUIGearSelectCtrl')
                gs:Bind(sel.ownerID)
                id = gs:InitPath('UI', 'UI/Scroll', 'Knob', 3, 0, 180, {'gearCount'}, {5})
                gs:SetUIGearSelectCallback(id, function(self, e) selected = e end)
                gs:SetEntireRotateCallback(id, function(self, path, ev, e, off, p) turned = {path, ev, off, p} end)
                gs:SetTextContent(id, 'gear')
                bar.value = 0.3");
            // With gearCount 5 over 0 to 180, the scrollbar snaps to steps of 0.25 (four gaps
            // between five gears). So 0.3 becomes 0.25, and the knob turns 0.25 × 180 = 45°.
            Assert.Equal(0.25, lab.Num("bar.value"), 4);
            Assert.Equal(45, lab.Num("knob.transform.localEulerAngles.z"), 3);
            lab.Run("bar.value = 1");
            // Moving to 1 selects 180°. The turn callback gets the knob path, the change 180 - 45
            // = 135 as its offset, and progress 1.
            Near(new Vector3(0, 0, 180), lab.Get("selected"));
            Assert.Equal("Knob", lab.Get("turned[1]"));
            Near(new Vector3(0, 0, 135), lab.Get("turned[3]"));
            Assert.Equal(1, lab.Num("turned[4]"), 4);
            // SetTextContent writes the given text to the Text found under the UI path.
            Assert.Equal("gear", lab.Get("label.text"));
        }

        [Fact]
        public void UIGearSliderCtrl_moves_the_part_with_the_scroller()
        {
            using var lab = new Lab();
            lab.Run(@"
                import('UnityEngine', 'UnityEngine.UI')
                rh = CreateAgent('Rheostat')
                bar = rh:AddChild('UI/Scroll'):AddComponent(luanet.ctype(Scrollbar))
                slider = rh:AddChild('Slider')
                gl = rh:AddComponent('AgentComponent_VLabUIGearSliderCtrl')
                gl:Bind(rh.ownerID)
                id = gl:InitPath('UI', 'UI/Scroll', 'Slider', 1, 0, 0.2, {}, {})
                gl:SetUIGearSliderCallback(id, function(self, pos) moved = pos end)
                gl:SetUIGearSliderProcessCallback(id, function(self, p) process = p end)
                bar.value = 0.5");
            // The slider runs from 0 to 0.2 along x, so scrollbar 0.5 puts it at 0.1 and the
            // progress callback gets 0.5.
            Assert.Equal(0.1, lab.Num("slider.transform.localPosition.x"), 4);
            Near(new Vector3(0.1f, 0, 0), lab.Get("moved"));
            Assert.Equal(0.5, lab.Num("process"), 4);
        }

        /// <summary>
        /// Init builds a Circle/Dial and a Scrollbar with Text under the Knob child, with range 0
        /// to 270 and a callback that gets self, progress and a title. dial and sb are found among
        /// the objects Init made.
        /// </summary>
        const string Knob = @"
            import('UnityEngine', 'UnityEngine.UI')
            el = CreateAgent('Element')
            kn = el:AddChild('Knob')
            rv = el:AddComponent('AgentComponent_VLabUIRotationValueDisplay')
            rv:Bind(el.ownerID)
            rv:Init('Knob', 1, true, 0, 270, true, function(self, p, title) got = {self == el.insTable, p, title} end)
            dial = kn.transform:Find('Circle/Dial')
            sb = kn.transform:Find('Scrollbar'):GetComponent(luanet.ctype(Scrollbar))";

        [Fact]
        public void UIRotationValueDisplay_sets_the_dial_and_scrollbar_and_reports_the_progress()
        {
            using var lab = new Lab();
            lab.Run(Knob + "rv:SetRotationAngle(135)");
            // 135 of 270 is progress 0.5, which goes to the scrollbar and the callback, while the
            // text shows the angle itself.
            Assert.Equal(135, lab.Num("dial.localEulerAngles.z"), 3);
            Assert.Equal(0.5, lab.Num("sb.value"), 4);
            Assert.Equal(new object[] { true, 0.5, "角度" }, new[] { lab.Get("got[1]"), lab.Get("got[2]"), lab.Get("got[3]") });
            Assert.Equal("135", lab.Get("kn.transform:Find('Scrollbar/Text'):GetComponent(luanet.ctype(Text)).text"));
        }

        [Fact]
        public void UIRotationValueDisplay_limits_follows_the_scrollbar_unless_disabled_and_removes_its_ui()
        {
            using var lab = new Lab();
            lab.Run(Knob + "rv:SetRotationAngle(400)");
            // Angles above the 270 maximum are clamped.
            Assert.Equal(270, lab.Num("dial.localEulerAngles.z"), 3);
            lab.Run("sb.value = 0.2 rv:SetDirection(false)");
            // Scrollbar 0.2 gives 0.2 × 270 = 54°. After SetDirection(false) the dial turns the
            // other way, which localEulerAngles reports as 360 - 54 = 306.
            Assert.Equal(360 - 54, lab.Num("dial.localEulerAngles.z"), 3);
            lab.Run("rv:SetInteractiveEnable(false) sb.value = 0.9");
            // With interaction off, the scrollbar stays at 0.2 instead of taking 0.9.
            Assert.Equal(0.2, lab.Num("sb.value"), 4);
            lab.Run("id = rv:RemoveRotationDisplay()");
            // RemoveRotationDisplay returns the display's id and removes the built UI. After that
            // SetCirclePos has nothing to move and returns false.
            Assert.Equal(lab.Num("rv:GetID()"), lab.Num("id"));
            Assert.Null(lab.Get("kn.transform:Find('Circle')"));
            Assert.Equal(false, lab.Get("rv:SetCirclePos(Vector3(0, 1, 0))"));
        }

        [Fact]
        public void UISliderValueDisplay_shows_the_value_and_reports_the_progress()
        {
            using var lab = new Lab();
            lab.Run(@"
                import('UnityEngine', 'UnityEngine.UI')
                panel = CreateAgent('Panel')
                elem = panel:AddChild('Elem')
                sd = panel:AddComponent('AgentComponent_VLabUISliderValueDisplay')
                sd:InitSliderValue('Elem', 0, 100, 1, 1, function(self, p) process = p end)
                elem.transform:Find('Scrollbar'):GetComponent(luanet.ctype(Scrollbar)).value = 0.25");
            // Over 0 to 100, scrollbar 0.25 gives progress 0.25 and the text 25.
            Assert.Equal(0.25, lab.Num("process"), 4);
            Assert.Equal("25", lab.Get("elem.transform:Find('Scrollbar/Text'):GetComponent(luanet.ctype(Text)).text"));
        }
    }
}
