/*
 * Covers three motion aids driven by Lua in a Lab: random texture drift on a microscope, a path
 * track that records a moving object, and an angle helper that draws two rays, an arc and a label.
 * Microscope and Desk are setup scripts that run before a test's own lines. Each ends with ten
 * 0.02 s frames, so the component has updated before anything is checked. Init calls that are
 * refused return int.MinValue.
 */
using UnityEngine;
using UnityEngine.UI;
using VLabGeneralAbility;
using Xunit;

namespace VLabAbility.Tests
{
    public class MotionAidTests
    {
        /// <summary>
        /// P and L each get their own material with a named shader before the motion is initialised
        /// with P as particles and L as lines.
        /// </summary>
        const string Microscope = @"
            scope = CreateAgent('Scope')
            p = scope:AddChild('P')
            l = scope:AddChild('L')
            p:AddComponent(luanet.ctype(MeshRenderer)).sharedMaterial = Material(Shader.Find('Particles'))
            l:AddComponent(luanet.ctype(MeshRenderer)).sharedMaterial = Material(Shader.Find('Lines'))
            dm = scope:AddComponent('AgentComponent_VLabDefautMotionCtrl')
            assert(dm:Bind(scope.ownerID))
            id = dm:InitMicroscopeDefautMotion('', 'P', 'L')
            for i = 1, 10 do Frame(0.02) end";

        /// <summary>
        /// Reads the particle renderer's material offset, which the tests expect to start at zero
        /// and to be moved by the motion.
        /// </summary>
        static Vector2 Offset(Lab lab) => ((GameObject)lab.Get("p")).GetComponent<MeshRenderer>().material.mainTextureOffset;

        [Fact]
        public void DefautMotion_random_walks_the_particle_texture()
        {
            using var lab = new Lab();
            lab.Run(Microscope);
            Assert.NotEqual((double)int.MinValue, lab.Num("id"));
            Assert.NotNull(((GameObject)lab.Get("scope.agentObj")).GetComponent<MicroscopeDefautMotion>());
            // After ten frames the offset has moved away from zero.
            Assert.NotEqual(Vector2.zero, Offset(lab));
        }

        [Fact]
        public void DefautMotion_remove_restores_the_offset_and_removes_the_component()
        {
            using var lab = new Lab();
            // One frame follows the removal, after which the offset is back at zero and the
            // component is gone.
            lab.Run(Microscope + " dm:RemoveDefautMotion(id) Frame(0.02)");
            Assert.Equal(Vector2.zero, Offset(lab));
            Assert.Null(((GameObject)lab.Get("scope.agentObj")).GetComponent<MicroscopeDefautMotion>());
        }

        [Fact]
        public void DefautMotion_refuses_a_second_motion_and_a_line_on_the_particles()
        {
            using var lab = new Lab();
            lab.Run(Microscope + @"
                again = dm:InitMicroscopeDefautMotion('', 'P', 'L')
                same = dm:InitMicroscopeDefautMotion('', 'P', 'P')");
            Assert.Equal((double)int.MinValue, lab.Num("again"));
            Assert.Equal((double)int.MinValue, lab.Num("same"));
        }

        /// <summary>
        /// While tracking, the ball moves 0.1 along x each frame for ten frames and ends at x 1.
        /// </summary>
        const string Desk = @"
            desk = CreateAgent('Desk')
            ball = desk:AddChild('Ball')
            marker = desk:AddChild('Marker')
            pt = desk:AddComponent('AgentComponent_VLabPathTrackCtrl')
            assert(pt:Bind(desk.ownerID))
            pt:InitPath('Ball', 'Marker')
            pt:StartDrawTrack()
            for i = 1, 10 do ball.transform.position = Vector3(0.1 * i, 0, 0) Frame(0.02) end";

        /// <summary>
        /// Takes the first LineRenderer under the desk to be the track.
        /// </summary>
        static LineRenderer Track(Lab lab) =>
            ((GameObject)lab.Get("desk.agentObj")).GetComponentInChildren<LineRenderer>();

        [Fact]
        public void PathTrack_records_the_ball_until_stopped()
        {
            using var lab = new Lab();
            lab.Run(Desk + @"
                pt:StopDrawTrack()
                for i = 1, 5 do ball.transform.position = Vector3(5, 0, 0) Frame(0.02) end");
            LineRenderer line = Track(lab);
            // One point per frame: the ten recorded points run from x 0.1 to 1.0 in order.
            Assert.Equal(10, line.positionCount);
            for (int i = 0; i < 10; i++)
                Assert.Equal(0.1f * (i + 1), line.GetPosition(i).x, 4);
        }

        [Fact]
        public void PathTrack_marks_the_ball_and_clean_removes_line_and_marks()
        {
            using var lab = new Lab();
            // SetCurrentActive places an active clone of Marker at the ball's current position, x
            // 1, and deactivates the original Marker.
            lab.Run(Desk + " pt:SetCurrentActive()");
            var desk = ((GameObject)lab.Get("desk.agentObj")).transform;
            Transform mark = desk.Find("Marker(Clone)");
            Assert.True(mark.gameObject.activeSelf);
            Assert.Equal(1, mark.position.x, 4);
            Assert.False(desk.Find("Marker").gameObject.activeSelf);
            // CleanTrack empties the line and removes the clone.
            lab.Run("pt:CleanTrack()");
            Assert.Equal(0, Track(lab).positionCount);
            Assert.Null(desk.Find("Marker(Clone)"));
        }

        static LineRenderer Line(Transform angle, string name) => angle.Find(name).GetComponent<LineRenderer>();

        [Fact]
        public void AngleAssist_draws_both_rays_and_the_arc()
        {
            using var lab = new Lab();
            lab.Run(@"
                board = CreateAgent('Board')
                board:AddChild('Angle')
                aa = board:AddComponent('AgentComponent_VLabAngleAssistCtrl')
                assert(aa:Bind(board.ownerID))
                id = aa:InitSetting('Angle', 1)
                aa:DrawAngle(id, Vector3(0, 0, 0), Vector3(1, 0, 0), Vector3(0, 1, 0), true)
                aa:SetAngleText(id, '90°', 24, Color(1, 0, 0, 1))");
            Transform angle = ((GameObject)lab.Get("board.agentObj")).transform.Find("Angle");
            Assert.Equal(new Vector3(1, 0, 0), Line(angle, "StartLine").GetPosition(1));
            Assert.Equal(new Vector3(0, 1, 0), Line(angle, "EndLine").GetPosition(1));
            LineRenderer arc = Line(angle, "ArcLine");
            Assert.True(arc.enabled);
            // The arc starts on the x axis (y 0) and ends on the y axis (x 0). Its middle point is
            // 45° from x, half of the 90° angle.
            Assert.Equal(0, arc.GetPosition(0).y, 4);
            Assert.Equal(0, arc.GetPosition(arc.positionCount - 1).x, 4);
            Assert.Equal(45, Vector3.Angle(Vector3.right, arc.GetPosition(arc.positionCount / 2)), 1);
            Text label = angle.Find("AngleLabel").GetComponent<Text>();
            Assert.Equal("90°", label.text);
            Assert.Equal(Color.red, label.color);
            // Redrawing with false disables the arc renderer.
            lab.Run("aa:DrawAngle(id, Vector3(0, 0, 0), Vector3(1, 0, 0), Vector3(0, 1, 0), false)");
            Assert.False(arc.enabled);
        }

        [Fact]
        public void AngleAssist_with_an_empty_path_works_on_the_root()
        {
            using var lab = new Lab();
            // Neither Bind nor a path is given here, and the component still draws on the agent
            // root.
            lab.Run(@"
                board = CreateAgent('Board')
                aa = board:AddComponent('AgentComponent_VLabAngleAssistCtrl')
                id = aa:InitSetting('', 1)
                aa:DrawAngle(id, Vector3(0, 0, 0), Vector3(2, 0, 0), Vector3(0, 3, 0), true)");
            var board = (GameObject)lab.Get("board.agentObj");
            Assert.NotNull(board.GetComponent<AngleAssistCtrl>());
            // EndLine ends at the given (0,3,0) rather than at unit length, so ray lengths follow
            // the points passed in.
            Assert.Equal(new Vector3(0, 3, 0), Line(board.transform, "EndLine").GetPosition(1));
        }
    }
}
