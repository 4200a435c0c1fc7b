/*
 * Checks the animation, animator, slide, model, hologram, projector and phone-screen agent
 * components by running Lua in a fresh Lab per test and reading values back. Shared fixtures
 * (Door, Body, Lamp, Phone) build an agent with the child objects each component looks up by path
 * and bind the component to the agent's ownerID. Each test then adds its own calls. Step(t)
 * advances time by t seconds, so every timing assert follows from those step lengths, the clip
 * lengths and Time.timeScale.
 */
using UnityEngine;
using VLabGeneralAbility.PhoneScreenComp;
using Xunit;

namespace VLabAbility.Tests
{
    public class AnimationScreenTests
    {
        /// <summary>
        /// The clip is 1 s at 30 frames per second with one event at 0.5 and starts playing at
        /// once, so the tests time their steps against those marks.
        /// </summary>
        const string Door = @"
            import('UnityEngine')
            e = CreateAgent('E')
            anim = e:AddChild('Door'):AddComponent(luanet.ctype(Animation))
            clip = AnimationClip() clip.length = 1 clip.frameRate = 30
            anim:AddClip(clip, 'open')
            ac = e:AddComponent('AgentComponent_VLabAnimationCtrl')
            ac:Bind(e.ownerID)
            id = ac:CreateAnimation('Door')
            n = 0
            ac:AddEvent(id, 'open', function() n = n + 1 end, 0.5)
            ac:Play(id, 'open')";

        [Fact]
        public void AnimationCtrl_fires_the_event_once_as_the_clip_passes_its_time()
        {
            using var lab = new Lab();
            lab.Run(Door + " Step(0.6)");
            // After 0.6 s the clip has passed its 0.5 event once and, being 1 s long, is still
            // playing.
            Assert.Equal(1, lab.Num("n"));
            Assert.Equal(true, lab.Get("anim:IsPlaying('open')"));
            lab.Run("ac:Pause(id, 'open') Step(0.2)");
            // While paused, a further 0.2 s step leaves the clip time at 0.6.
            Assert.Equal(0.6, lab.Num("anim:get_Item('open').time"), 3);
            lab.Run("ac:Resume(id, 'open', 2) Step(0.3)");
            // At normal rate a 0.3 s step would reach only 0.9 of the 1 s clip. Having stopped
            // means the 2 given to Resume carried the clip past its end.
            Assert.Equal(false, lab.Get("anim:IsPlaying('open')"));
            lab.Run("ac:Play(id, 'open') Step(0.6)");
            // Playing again and passing 0.5 fires the event a second time, so the event fires once
            // per play, not once ever.
            Assert.Equal(2, lab.Num("n"));
            Assert.Equal(0, lab.Num("ac:CreateAnimation('Nope')"));   // 没有这个子物体
        }

        [Fact]
        public void AnimationCtrl_cuts_sub_clips_and_runs_on_real_time_unless_virtual()
        {
            using var lab = new Lab();
            lab.Run(Door + @"
                ac:AddCilp(id, 'open', 'half', 0, 15)
                Time.timeScale = 0.5
                ac:SetUseVirtualtime(id, false)
                Step(0.4)
                real = anim:get_Item('open').time
                ac:SetUseVirtualtime(id, true)
                Step(0.4)");
            // Frames 0 to 15 at 30 frames per second make the half clip 0.5 s long.
            Assert.Equal(0.5, lab.Num("anim:get_Item('half').length"), 4);
            // With timeScale 0.5 and virtual time off, the clip runs on unscaled time: a 0.4 s
            // step gives time 0.4.
            Assert.Equal(0.4, lab.Num("real"), 3);
            // Back on virtual time, the next 0.4 s counts at half rate, adding 0.2 for a total of
            // 0.6.
            Assert.Equal(0.6, lab.Num("anim:get_Item('open').time"), 3);
        }

        /// <summary>
        /// The walk clip is 2 s long, with an event at 0.3; Init binds the Animator found on the
        /// Body child.
        /// </summary>
        const string Body = @"
            import('UnityEngine')
            e = CreateAgent('E')
            am = e:AddChild('Body'):AddComponent(luanet.ctype(Animator))
            walk = AnimationClip() walk.name = 'walk' walk.length = 2
            ctrl = RuntimeAnimatorController()
            ctrl.animationClips = luanet.make_array(AnimationClip, {walk})
            am.runtimeAnimatorController = ctrl
            at = e:AddComponent('AgentComponent_VLabAnimatorCtrl')
            at:Bind(e.ownerID)
            at:Init('Body')
            n = 0
            at:AddEvent('walk', function() n = n + 1 end, 0.3)";

        [Fact]
        public void AnimatorCtrl_sets_parameters_and_fires_the_clip_event()
        {
            using var lab = new Lab();
            lab.Run(Body + " at:SetFloat('Speed', 1.5) at:SetBool('Open', true) at:SetInt('N', 3) Step(0.5)");
            Assert.Equal(1.5, lab.Num("at:GetFloat('Speed')"));
            Assert.Equal(true, lab.Get("at:GetBool('Open')"));
            Assert.Equal(3, lab.Num("at:GetInt('N')"));
            // The 0.5 s step passes the event's 0.3 mark once.
            Assert.Equal(1, lab.Num("n"));
        }

        [Fact]
        public void AnimatorCtrl_frozen_when_deactivated_and_unscaled_when_not_virtual()
        {
            using var lab = new Lab();
            lab.Run(Body + " at:SetActivate(false) Step(0.5)");
            // Deactivated, the 0.5 s step neither fires the event nor advances the state, as the
            // normalized time below confirms.
            Assert.Equal(0, lab.Num("n"));
            lab.Run("sub = at:SubInit('Body') at:SetActivate(sub, true) at:SetUseVirtualtime(sub, false) Time.timeScale = 0.5 Step(0.4)");
            // Unscaled, the 0.4 s step moves 0.4 s into the 2 s walk clip, a normalized time of
            // 0.2; scaled by 0.5, it would be 0.1.
            Assert.Equal(0.2, lab.Num("am:GetCurrentAnimatorStateInfo(0).normalizedTime"), 3);
            Assert.Equal(1, lab.Num("n"));
            Assert.Equal(int.MinValue, lab.Num("at:SubInit('Nope')"));   // 没有这个子物体
            lab.Run("bad = CreateAgent('B'):AddComponent('AgentComponent_VLabAnimatorCtrl') bad:Init('Nope')");   // 没有这个子物体: 只记错误
        }

        [Fact]
        public void BoPian_turns_the_slide_to_the_absolute_angle()
        {
            using var lab = new Lab();
            lab.Run(@"
                e = CreateAgent('E')
                slide = e:AddChild('Slide')
                bp = e:AddComponent('AgentComponent_VLabBoPianCtrl')
                bp:Bind(e.ownerID)
                id = bp:Create('Slide')
                bp:PaillonsRotateV2(id, 30) bp:PaillonsRotateV2(id, 30)");
            // Two calls with 30 leave 30, not 60, so the angle is set rather than added.
            Assert.Equal(30, lab.Num("slide.transform.localEulerAngles.y"), 3);
        }

        [Fact]
        public void ChangeModel_switches_models_and_colours_the_renderers()
        {
            using var lab = new Lab();
            lab.Run(@"
                import('UnityEngine')
                e = CreateAgent('E')
                a = e:AddChild('A') b = e:AddChild('B')
                r = e:AddChild('B/Part'):AddComponent(luanet.ctype(MeshRenderer))
                r.sharedMaterials = luanet.make_array(Material, {Material(Shader.Find('S')), Material(Shader.Find('S'))})
                cm = e:AddComponent('AgentComponent_VLabChangeModel')
                cm:Bind(e.ownerID)
                bound = cm:BindPath({m1 = 'A', m2 = 'B'})
                changed = cm:ChangeModle('m2')
                cm:ChangeMaterialColor('B', 0, 1, 0, 0)
                cm:ChangeIndexMaterialColor('B', 1, 1, 0, 1, 0)");
            Assert.Equal(true, lab.Get("bound"));
            Assert.Equal(true, lab.Get("changed"));
            // ChangeModle('m2') shows the object bound to m2 and hides the one bound to m1.
            Assert.Equal(false, lab.Get("a.activeSelf"));
            Assert.Equal(true, lab.Get("b.activeSelf"));
            Assert.Equal(Color.red, lab.Get("r.materials[1].color"));
            Assert.Equal(new Color(0, 1, 0), lab.Get("r.materials[1]:GetColor('_EmissionColor')"));
            // Index 0's emission stays all zero, so the indexed call touched only the material at
            // index 1.
            Assert.Equal(new Color(0, 0, 0, 0), lab.Get("r.materials[0]:GetColor('_EmissionColor')"));
        }

        [Fact]
        public void Hologram_builds_camera_and_screen_on_an_inactive_node_and_tunes_them()
        {
            using var lab = new Lab();
            lab.Run(@"
                import('UnityEngine')
                e = CreateAgent('E')
                car = e:AddChild('Car') car:SetActive(false)
                ho = e:AddComponent('AgentComponent_Hologram')
                ho:Bind(e.ownerID)
                id = ho:CreateProjector(e.ownerID, 'Car')
                scaled = ho:SetScreenPlaneScale(2)
                ho:SetCamViewportRect(0.5, 0.25)
                cam = car.transform:Find('HologramCamera'):GetComponent(luanet.ctype(Camera))");
            // Any id but -1 counts as success here: the projector is built under the inactive Car,
            // which stays inactive.
            Assert.NotEqual(-1, lab.Num("id"));
            Assert.Equal(false, lab.Get("car.activeSelf"));
            Assert.Equal(true, lab.Get("scaled"));
            // SetScreenPlaneScale(2) scales the HologramScreenPlane child to 2 on each axis. The
            // viewport call sets the camera rect's x and y to 0.5 and 0.25, with width and height
            // 1.
            Assert.Equal(new Vector3(2, 2, 2), lab.Get("car.transform:Find('HologramScreenPlane').localScale"));
            Assert.Equal(new Rect(0.5f, 0.25f, 1, 1), lab.Get("cam.rect"));
        }

        /// <summary>
        /// TouJing is passed as the second path, and Screen is tagged ProjectorTag for the layer
        /// test. The Projector is looked up as a child of FanGuangJing once CreateProjector has
        /// run.
        /// </summary>
        const string Lamp = @"
            import('UnityEngine')
            e = CreateAgent('E')
            fg = e:AddChild('FanGuangJing') e:AddChild('TouJing')
            screen = e:AddChild('Screen') screen.tag = 'ProjectorTag'
            pc = e:AddComponent('AgentComponent_ProjectorComp')
            pc:Bind(e.ownerID)
            id = pc:CreateProjector(e.ownerID, 'FanGuangJing', 'TouJing')
            proj = fg.transform:Find('Projector'):GetComponent(luanet.ctype(Projector))";

        [Fact]
        public void ProjectorComp_sets_the_projector_clip_planes()
        {
            using var lab = new Lab();
            lab.Run(Lamp + " pc:SetClipPlane(id, 0.1, 2, 30)");
            // ProjectorComp sits on FanGuangJing, not on the agent, and its TouJing must be the
            // very Transform of the agent's TouJing child.
            var comp = ((GameObject)lab.Get("fg")).GetComponent<VLabGeneralAbility.ProjectorComp.ProjectorComp>();
            Assert.Same(lab.Get("e.agentObj.transform:Find('TouJing')"), comp.TouJing);
            // SetClipPlane's three numbers land as near clip 0.1, far clip 2 and field of view 30.
            Assert.Equal(0.1, lab.Num("proj.nearClipPlane"), 4);
            Assert.Equal(2, lab.Num("proj.farClipPlane"));
            Assert.Equal(30, lab.Num("proj.fieldOfView"));
        }

        [Fact]
        public void ProjectorComp_wraps_the_mirror_angle_switches_off_and_gives_the_tagged_the_layer()
        {
            using var lab = new Lab();
            lab.Run(Lamp + " pc:RotChange(id, 400) pc:SetOnOff(id, false) pc:SetProjectorLayer(id, 'Water', 'ProjectorTag')");
            // 400° reads back as 40, since Euler angles come back within 0 to 360.
            Assert.Equal(40, lab.Num("fg.transform.localEulerAngles.x"), 3);
            Assert.Equal(false, lab.Get("proj.enabled"));
            // Water is Unity's built-in layer 4. The tagged Screen moves to it, and the
            // projector's ignoreLayers becomes every bit except bit 4.
            Assert.Equal(4, lab.Num("screen.layer"));
            Assert.Equal(~(1 << 4), lab.Num("proj.ignoreLayers"));
            lab.Run("pc:SetProjectorLayer(id)");
            // With no layer or tag arguments, the tagged screen is expected on layer 9 instead.
            Assert.Equal(9, lab.Num("screen.layer"));
        }

        /// <summary>
        /// The prefab registered under UI/Items/PhoneScreenItem carries the four named buttons,
        /// which InitPhoneScreen looks up by name. Listener 0 counts answers and listener 1 counts
        /// hang-ups. click fires a button's onClick on the item spawned as the agent's first child.
        /// </summary>
        const string Phone = @"
            import('UnityEngine', 'UnityEngine.UI')
            prefab = GameObject('PhoneScreenItem')
            for _, n in ipairs({'Answer', 'Reject', 'CloseChat', 'CloseDial'}) do
                local btn = GameObject(n) btn.transform:SetParent(prefab.transform, false) btn:AddComponent(luanet.ctype(Button))
            end
            Resources.Register('UI/Items/PhoneScreenItem', prefab)
            e = CreateAgent('E')
            ps = e:AddComponent('AgentComponent_VLabPhoneScreen')
            ps:Bind(e.ownerID)
            id = ps:CreatePhoneScreen(e.ownerID, '')
            ok = ps:InitPhoneScreen('Answer', 'Reject', 'CloseChat', 'CloseDial', 3, 1, 10)
            answered, hung = 0, 0
            ps:AddActionListner(0, function() answered = answered + 1 end)
            ps:AddActionListner(1, function() hung = hung + 1 end)
            item = e.agentObj.transform:GetChild(0)
            function click(n) item:Find(n):GetComponent(luanet.ctype(Button)).onClick:Invoke() end";

        /// <summary>
        /// Reads the state from the PhoneScreenComp on the spawned item so it can be compared as
        /// the PhoneState enum.
        /// </summary>
        static PhoneScreenComp.PhoneState State(Lab lab) => ((Transform)lab.Get("item")).GetComponent<PhoneScreenComp>().State;

        [Fact]
        public void PhoneScreen_answer_then_close_calls_the_listeners()
        {
            using var lab = new Lab();
            lab.Run(Phone + " click('Answer') click('Answer')");
            Assert.True(lab.Num("id") > 0);
            Assert.Equal(true, lab.Get("ok"));
            // Two Answer clicks count one answer: a second click while chatting fires nothing
            // more.
            Assert.Equal(1, lab.Num("answered"));
            Assert.Equal(PhoneScreenComp.PhoneState.Chatting, State(lab));
            lab.Run("click('CloseChat')");
            // CloseChat fires the hang-up listener once and returns the phone to Idle.
            Assert.Equal(1, lab.Num("hung"));
            Assert.Equal(PhoneScreenComp.PhoneState.Idle, State(lab));
        }

        [Fact]
        public void PhoneScreen_unanswered_hangs_up_after_the_wait_and_a_missing_button_fails_init()
        {
            using var lab = new Lab();
            lab.Run(Phone + " Step(3.1)");
            // After 3.1 s with no click, the phone shows NoAnswer but has not yet called the
            // hang-up listener.
            Assert.Equal(PhoneScreenComp.PhoneState.NoAnswer, State(lab));
            Assert.Equal(0, lab.Num("hung"));
            lab.Run("Step(1) click('Answer')");
            // One more second ends the call: the hang-up listener has run once, and a late Answer
            // click counts for nothing.
            Assert.Equal(1, lab.Num("hung"));
            Assert.Equal(0, lab.Num("answered"));
            // InitPhoneScreen returns false when a named button is missing from the item.
            Assert.Equal(false, lab.Get("ps:InitPhoneScreen('Nope', 'Reject', 'CloseChat', 'CloseDial')"));
        }
    }
}
