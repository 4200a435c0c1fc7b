/*
 * Exercises the view and interaction components: leap binding posts, Brownian motion, break-down,
 * interaction tags, ray, box and sphere queries, best camera angle and camera info. Each test
 * builds agents and components in Lua through the lab, then checks results either from Lua or by
 * reaching into the Unity objects from C#. Components are bound to their agent's owner ID before
 * any other call. Failure is reported as int.MinValue, -1 or false, depending on the call.
 * NewBoard and NewView build the shared scenes for the leap and view-interaction tests.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using VLabGeneralAbility;
using VLabGeneralAbility.ViewInteraction;
using Xunit;

namespace VLabAbility.Tests
{
    public class ViewTests
    {
        [Fact]
        public void Leap_creates_a_post_with_its_connect_point_and_moves_it_to_another_post()
        {
            using var lab = NewBoard();
            // The ID returned by CreateLeap must equal the instance ID of the ConnectPoint it
            // created.
            Assert.Equal(lab.Num("point:GetInstanceID()"), lab.Num("id"));
            Assert.NotNull(lab.Get("post:GetComponent(luanet.ctype(JieXianZhu))"));
            Assert.Equal(true, lab.Get("lp:GetConnectEnable(id)"));
            Assert.Equal(0, lab.Num("lp:GetConnectedDaoXianTou(id).Count"));
            // ChangeModel moves the connect point under Post2. The old post must then lose its
            // JieXianZhu component.
            Assert.Equal(true, lab.Get("lp:ChangeModel(id, 'Post2', 'Post2/Nut', 'Post2/Coil', 0)"));
            Assert.Equal("Post2", lab.Get("point.transform.parent.name"));
            Assert.Null(lab.Get("post:GetComponent(luanet.ctype(JieXianZhu))"));
        }

        [Fact]
        public void Leap_that_cannot_link_stays_closed_and_its_coil_shows_only_with_a_wire_on()
        {
            using var lab = NewBoard();
            // The one short step lets the coil visibility update run while no plug is connected
            // yet.
            lab.Run("lp:SetShowWireColling(id, true) Step(0.02)");
            Assert.Equal(false, lab.Get("board.agentObj.transform:Find('Post/Coil').gameObject.activeSelf"));
            ((DaoXianConnectPoint)lab.Get("point")).connectedDaoXianTou.Add(new GameObject("Plug").AddComponent<DaoXianTou>());
            lab.Run("Step(0.02)");
            Assert.Equal(true, lab.Get("board.agentObj.transform:Find('Post/Coil').gameObject.activeSelf"));
            Assert.Equal(1, lab.Num("lp:GetConnectedDaoXianTou(id).Count"));
            // Once a leap is marked as unable to link, a later SetConnectEnable(true) must not
            // turn connecting back on.
            Assert.Equal(true, lab.Get("lp:SetLeapCanNotLink(id)"));
            lab.Run("lp:SetConnectEnable(id, true)");
            Assert.Equal(false, lab.Get("lp:GetConnectEnable(id)"));
        }

        [Fact]
        public void BrownianMotion_walks_the_particle_inside_its_container_and_draws_the_trace()
        {
            using var lab = new Lab();
            lab.Run(@"
                box = CreateAgent('Box')
                p = box:AddChild('P')
                l = box:AddChild('L')
                p:AddComponent(luanet.ctype(MeshRenderer))
                l:AddComponent(luanet.ctype(MeshRenderer))
                bm = box:AddComponent('AgentComponent_VLabBrownianMotionCtrl')
                bm:Bind(box.ownerID)
                id = bm:InitBrownianMotion('', 'P', 'L')
                Step(1.25)");
            // InitBrownianMotion returns int.MinValue on failure, so any other value means it was
            // set up.
            Assert.NotEqual(int.MinValue, lab.Num("id"));
            Vector3 p = (Vector3)lab.Get("p.transform.localPosition");
            // The particle must have moved and must stay within ±0.5 on each axis, which here is
            // the container's range.
            Assert.True(p != Vector3.zero && new[] { p.x, p.y, p.z }.All(v => Mathf.Abs(v) <= 0.5f));
            // The private _segments list is read by reflection because the trace segments are not
            // exposed any other way.
            var segments = (List<GameObject>)typeof(BrownianMotion).GetField("_segments", BindingFlags.Instance | BindingFlags.NonPublic)
                .GetValue(((GameObject)lab.Get("box.agentObj")).GetComponent<BrownianMotion>());
            Assert.Equal(6, segments.Count);
            var first = segments[0];
            lab.Run("bm:RemoveBrownMotion(id) Step(0.4)");
            // Unity's overloaded == makes a destroyed GameObject compare equal to null, which is
            // why a plain comparison is used instead of Assert.Null.
            Assert.True(first == null);
            Assert.Null(((GameObject)lab.Get("box.agentObj")).GetComponent<BrownianMotion>());
            // Removal leaves the particle where it last stood instead of resetting it.
            Assert.Equal(p, (Vector3)lab.Get("p.transform.localPosition"));
            Assert.NotEqual(int.MinValue, lab.Num("bm:InitBrownianMotion(nil, 'P', 'L')"));   // nil：再挂到根物体上
        }

        [Fact]
        public void BrownianMotion_needs_a_particle_with_a_renderer()
        {
            using var lab = new Lab();
            lab.Run(@"
                box = CreateAgent('Box')
                box:AddChild('P')
                bm = box:AddComponent('AgentComponent_VLabBrownianMotionCtrl')
                bm:Bind(box.ownerID)");
            // The chunk adds no MeshRenderer to P and creates no L child, so initialisation must
            // fail.
            Assert.Equal(int.MinValue, lab.Num("bm:InitBrownianMotion('', 'P', 'L')"));
        }

        [Fact]
        public void BreakDown_breaks_after_the_delay_and_recovers_at_once()
        {
            using var lab = new Lab();
            lab.Run(@"
                c = CreateAgent('Cups')
                r = c:AddChild('Cup'):AddComponent(luanet.ctype(MeshRenderer))
                bd = c:AddComponent('AgentComponent_VLabBreakDown')
                bd:Bind(c.ownerID)
                bd:InitBreakDown(0.5, 'Cup')
                bd:Break()
                Step(0.4)");
            // At 0.4 s the 0.5 s delay has not run out. At 0.6 s it has, and the renderer is
            // hidden.
            Assert.Equal(true, lab.Get("r.enabled"));
            lab.Run("Step(0.2)");
            Assert.Equal(false, lab.Get("r.enabled"));
            lab.Run("bd:Recover()");
            Assert.Equal(true, lab.Get("r.enabled"));
        }

        [Fact]
        public void BreakDown_recover_cancels_a_pending_break_of_a_sub_part()
        {
            using var lab = new Lab();
            lab.Run(@"
                c = CreateAgent('Cups')
                r = c:AddChild('Cup'):AddComponent(luanet.ctype(MeshRenderer))
                bd = c:AddComponent('AgentComponent_VLabBreakDown')
                bd:Bind(c.ownerID)
                id = bd:SubInitBreakDown(0.5, 'Cup')
                bd:SubBreak(id)
                Step(0.2)
                bd:SubRecover(id)
                Step(1)");
            // Recover at 0.2 s comes before the 0.5 s delay ends, and the extra second shows that
            // the break never fires later.
            Assert.Equal(true, lab.Get("r.enabled"));
        }

        [Fact]
        public void InteractionObj_tags_the_child_with_the_entity_id_once()
        {
            using var lab = new Lab();
            lab.Run(@"
                t = CreateAgent('T')
                body = t:AddChild('Body')
                io = t:AddComponent('AgentComponent_VLabInteractionObj')
                io:Bind(t.ownerID)");
            Assert.Equal(true, lab.Get("io:Create(42, 'Body')"));
            Assert.Equal(42ul, ((GameObject)lab.Get("body")).GetComponent<InteractionObj>().EntityID);
            // A child that already carries an entity ID refuses a second Create.
            Assert.Equal(false, lab.Get("io:Create(43, 'Body')"));
        }

        [Fact]
        public void ViewInteraction_ray_returns_the_entity_in_front_of_the_camera()
        {
            using var lab = NewView();
            // The camera sits at the origin looking along +z, and Body's unit box at z = 5 is
            // tagged 42.
            Assert.Equal(new ulong[] { 42 }, Ids(lab.Get("vi:ViewRayInteraction(10, '')")));
            // The box's near face is at z = 4.5, so a 4 m ray cannot reach it.
            Assert.Empty(Ids(lab.Get("vi:ViewRayInteraction(4, '')")));
            // The 'Player' filter excludes Body, so nothing is returned.
            Assert.Empty(Ids(lab.Get("vi:ViewRayInteraction(10, 'Player')")));
        }

        [Fact]
        public void ViewInteraction_box_and_sphere_skip_the_own_entity_and_list_nearest_first()
        {
            using var lab = NewView();
            lab.Run(@"
                n = CreateAgent('Near')
                n.agentObj.transform.position = Vector3(0.6, 0, 3)
                n.agentObj:AddComponent(luanet.ctype(BoxCollider))
                io = n:AddComponent('AgentComponent_VLabInteractionObj')
                io:Bind(n.ownerID)
                io:Create(7, '')");
            // Me is the querying entity and is left out. Near at z = 3 comes before Body at z = 5.
            Assert.Equal(new ulong[] { 7, 42 }, Ids(lab.Get("vi:ViewBoxInteraction(me.ownerID, Vector3.zero, Vector3(0.2, 0.2, 0.2), Quaternion.identity, 10, '')")));
            // Near's default unit box spans x 0.1 to 1.1, so a 0.1 radius sphere at x = -0.5
            // misses it and only reaches Body.
            Assert.Equal(new ulong[] { 42 }, Ids(lab.Get("vi:ViewSphereInteraction(me.ownerID, Vector3(-0.5, 0, 0), 0.1, 10, '')")));
        }

        [Fact]
        public void BestCameraAngle_moves_the_main_camera_to_the_element_and_back()
        {
            using var lab = new Lab();
            lab.Run(@"
                cam = Camera.main.transform
                cam.position = Vector3(0, 5, -10)
                cam.rotation = Quaternion.Euler(20, 0, 0)
                e = CreateAgent('Elem')
                la = e:AddChild('GameObjScale/LookAtTrans').transform
                la.position = Vector3(10, 1, 0)
                la.rotation = Quaternion.Euler(0, -90, 0)
                bc = e:AddComponent('AgentComponent_VLabBestCameraAngle')
                bc:Bind(e.ownerID)");
            // LookAtTrans faces -x after the -90 degree yaw, so at distance 3 the camera goes to
            // (10 + 3, 1, 0) and faces (-1, 0, 0).
            Assert.Equal(true, lab.Get("bc:EnterBestAngle(3)"));
            Near(new Vector3(13, 1, 0), lab.Get("cam.position"));
            Near(new Vector3(-1, 0, 0), lab.Get("cam.forward"));
            // A second enter while already at the best angle is refused.
            Assert.Equal(false, lab.Get("bc:EnterBestAngle(5)"));
            Assert.Equal(true, lab.Get("bc:ExitBestAngle()"));
            // Exit restores the pose saved on entry. A second exit is refused because nothing is
            // stored any more.
            Near(new Vector3(0, 5, -10), lab.Get("cam.position"));
            Assert.True(Quaternion.Euler(20, 0, 0) == (Quaternion)lab.Get("cam.rotation"));
            Assert.Equal(false, lab.Get("bc:ExitBestAngle()"));
        }

        [Fact]
        public void CameraInfoCtrl_reports_the_cameras_pose_and_field_of_view()
        {
            using var lab = new Lab();
            lab.Run(@"
                k = CreateAgent('Rig')
                cam = k:AddChild('Cam')
                cam.transform.position = Vector3(1, 2, 3)
                cam.transform.eulerAngles = Vector3(0, 90, 0)
                cam:AddComponent(luanet.ctype(Camera)).fieldOfView = 50
                ci = k:AddComponent('AgentComponent_VLabCameraInfoCtrl')
                ci:Bind(k.ownerID)
                id = ci:Create('Cam')
                cam.transform.position = Vector3(4, 5, 6)");
            // The camera was moved after Create, so the values are read live rather than captured
            // at creation.
            Near(new Vector3(4, 5, 6), lab.Get("ci:GetCameraPosition(id)"));
            Near(new Vector3(0, 90, 0), lab.Get("ci:GetCameraEulerAngles(id)"));
            Assert.True(Quaternion.Euler(0, 90, 0) == (Quaternion)lab.Get("ci:GetCameraRotation(id)"));
            Assert.Equal(50, lab.Num("ci:GetCameraFieldOfView(id)"));
            // A second Create for the same child fails with int.MinValue. An unknown ID makes the
            // field-of-view getter return -1.
            Assert.Equal(int.MinValue, lab.Num("ci:Create('Cam')"));
            Assert.Equal(-1, lab.Num("ci:GetCameraFieldOfView(id + 1)"));
        }

        /// <summary>
        /// The Post object is the parent of the Nut that AddChild created. Post2 is the target for
        /// ChangeModel.
        /// </summary>
        static Lab NewBoard()
        {
            var lab = new Lab();
            // The import makes JieXianZhu and DaoXianConnectPoint resolvable from Lua for
            // luanet.ctype.
            lab.Run(@"
                import('VLabAbility', 'VLabGeneralAbility')
                board = CreateAgent('Board')
                post = board:AddChild('Post/Nut').transform.parent.gameObject
                board:AddChild('Post/Coil')
                board:AddChild('Post2/Nut')
                board:AddChild('Post2/Coil')
                lp = board:AddComponent('AgentComponent_VLabLeap')
                lp:Bind(board.ownerID)
                id = lp:CreateLeap('Post', 'Post/Nut', 'Post/Coil', 0, false)
                point = post.transform:Find('ConnectPoint'):GetComponent(luanet.ctype(DaoXianConnectPoint))");
            return lab;
        }

        /// <summary>
        /// Builds a camera at the origin, a tagged Body at z = 5, and the querying agent Me at z =
        /// 2 with its own collider, which carries no entity ID.
        /// </summary>
        static Lab NewView()
        {
            var lab = new Lab();
            lab.Run(@"
                Camera.main.transform.position = Vector3.zero
                t = CreateAgent('Target')
                body = t:AddChild('Body')
                body.transform.position = Vector3(0, 0, 5)
                body:AddComponent(luanet.ctype(BoxCollider))
                io = t:AddComponent('AgentComponent_VLabInteractionObj')
                io:Bind(t.ownerID)
                io:Create(42, 'Body')
                me = CreateAgent('Me')
                me.agentObj.transform.position = Vector3(0, 0, 2)
                me.agentObj:AddComponent(luanet.ctype(BoxCollider))
                vi = me:AddComponent('AgentComponent_VLabViewInteraction')
                vi:Bind(me.ownerID)
                vi:Init()");
            return lab;
        }

        /// <summary>
        /// The query results arrive as List&lt;ulong&gt; and are turned into arrays so they can be
        /// compared by element.
        /// </summary>
        static ulong[] Ids(object list) => ((List<ulong>)list).ToArray();

        /// <summary>
        /// Unity's Vector3 == compares approximately, which absorbs float rounding in the camera
        /// maths.
        /// </summary>
        static void Near(Vector3 expected, object actual) => Assert.True(expected == (Vector3)actual, $"{expected} != {actual}");
    }
}
