/*
 * Checks the particle, charge, field-line and rope components from Lua: a particle controller on
 * lab or real time, sticky particle collision, region enter and exit callbacks, charge marks on a
 * shape, bent lines between two circles, a segmented rope, and rubbing, contact and induction
 * between charged objects. Builders at the end set up the powder container and the rod, cloth and
 * electroscope scene.
 */
using System.Collections.Generic;
using System.Linq;
using PicoGames.QuickRopes;
using UnityEngine;
using Xunit;

namespace VLabAbility.Tests
{
    public class PhysicsTests
    {
        [Fact]
        public void ParticleSystemController_plays_pauses_and_runs_on_lab_or_real_time()
        {
            using var lab = new Lab();
            lab.Run(@"
                fx = CreateAgent('Fx')
                ps = fx:AddChild('Smoke'):AddComponent(luanet.ctype(ParticleSystem))
                pc = fx:AddComponent('AgentComponent_VLabParticleSystemController')
                pc:Bind(fx.ownerID)
                id = pc:CreateParticleSystem('Smoke')
                pc:Play(id) pc:SetStartLiftTime(id, 1) pc:SetStartSize(id, 0.3)
                Step(2)");
            // Unity's default emission of 10 particles per second, with the 1 s lifetime set here,
            // keeps ten alive after two seconds.
            Assert.Equal(true, lab.Get("pc:GetIsPlaying(id)"));
            Assert.Equal(10, lab.Num("ps.particleCount"));
            Assert.Equal(0.3, lab.Num("ps.main.startSize.constant"), 4);
            // Paused with Time.timeScale at 0, neither a step nor the later Play changes the
            // count, so nothing advances at time scale 0 while virtual time is in use.
            lab.Run("pc:Pause(id) Time.timeScale = 0 Step(1) before = ps.particleCount pc:Play(id) Step(1)");
            Assert.Equal(true, lab.Get("before == ps.particleCount"));
            // With virtual time switched off the system runs again despite the zero time scale,
            // back to ten live particles.
            lab.Run("pc:SetUseVirtualtime(id, false) Step(2)");
            Assert.Equal(10, lab.Num("ps.particleCount"));
            lab.Run("pc:Stop(id)");
            Assert.Equal(true, lab.Get("pc:GetIsStopped(id)"));
            Assert.Equal(0, lab.Num("ps.particleCount"));
        }

        [Fact]
        public void BulletPhysicsSystem_turns_on_sticky_collision_and_stops_particles_on_bodies()
        {
            using var lab = NewPowder(1.0);
            // InitPhysicsSystem turns on collision with full dampening and no bounce, so a
            // particle that hits a body keeps no speed and stays put.
            Assert.Equal(true, lab.Get("pp.collision.enabled"));
            Assert.Equal(1, lab.Num("pp.collision.dampen.constant"));
            Assert.Equal(0, lab.Num("pp.collision.bounce.constant"));
            // One particle leaves the origin upward at 1 unit per second toward a default unit box
            // centred at y = 3, whose lower face is at 2.5.
            lab.Run(@"
                wall = CreateAgent('Wall') wall:AddChild('Face'):AddComponent(luanet.ctype(BoxCollider))
                wall.agentObj.transform.position = Vector3(0, 3, 0)
                ep = ParticleSystem.EmitParams() ep.velocity = Vector3(0, 1, 0) pp:Emit(ep, 1)
                Step(3)");
            var ps = (ParticleSystem)lab.Get("pp");
            var p = new ParticleSystem.Particle[1];
            ps.GetParticles(p);
            Assert.Equal(2f, p[0].position.y, 1);   // World: stuck where the mark (size 1) meets the wall's face
            lab.Run("bp:SetSystemStatus(false)");
            Assert.Equal(false, lab.Get("pp.collision.enabled"));
        }

        [Fact]
        public void BulletSolidParticle_tells_lua_once_on_entering_and_leaving_a_region()
        {
            using var lab = NewPowder(0.5);
            // Twenty motionless particles fill a 0.5-radius sphere at the container; the solid
            // starts at x = 5, clear of them, and is moved onto them and away again.
            lab.Run(@"
                pp.main.startSpeed = 0 pp.shape.radius = 0.5 pp:Emit(20)
                s = CreateAgent('Solid') s:AddChild('Body'):AddComponent(luanet.ctype(BoxCollider))
                s.agentObj.transform.position = Vector3(5, 0, 0)
                bs = s:AddComponent('AgentComponent_VLabBulletSolidParticleCtrl')
                bs:Bind(s.ownerID)
                ok = bs:InitColliderPath('Body')
                calls = {}
                bs:SetObjectID(7)
                bs:SetIntoBulletAction(function(self, id) calls[#calls + 1] = 'in' .. id .. tostring(self == s.insTable) end)
                bs:SetExitBulletAction(function(self, id) calls[#calls + 1] = 'out' .. id end)
                bs:SetSystemStatus(true)
                Step(0.1) s.agentObj.transform.position = Vector3(0, 0, 0) Step(0.1)
                s.agentObj.transform.position = Vector3(5, 0, 0) Step(0.1)
                bs:SetSystemStatus(false) s.agentObj.transform.position = Vector3(0, 0, 0) Step(0.1)
                result = table.concat(calls, ',')");
            // One entry and one exit are reported, with self equal to the agent's insTable; the id
            // prints as 7.0 because Lua holds it as a float, and nothing is reported once the
            // system is off.
            Assert.Equal(true, lab.Get("ok"));
            Assert.Equal("in7.0true,out7.0", lab.Get("result"));
            // A path with no such child makes InitColliderPath return false.
            Assert.Equal(false, lab.Get("bs:InitColliderPath('None')"));
        }

        [Fact]
        public void ParticleJingDian_puts_the_marks_on_the_shape_until_stop()
        {
            using var lab = new Lab();
            lab.Run(@"
                rod = CreateAgent('Rod') rod:AddChild('Ball')
                pj = rod:AddComponent('AgentComponent_VLabParticleJingDian')
                pj:Bind(rod.ownerID)
                id = pj:CreateParticleJingDian('Ball')
                pj:SetSphereEffectShape(id, 0.5)
                pj:Play(id, 10)
                Step(10)
                ps = pj:GetChargeEffectController(id):GetComponent(luanet.ctype(ParticleSystem))");
            // Play(id, 10) leaves ten marks, each 0.5 from the centre, on the sphere's surface.
            var marks = Marks(lab);
            Assert.Equal(10, marks.Length);
            Assert.All(marks, m => Assert.Equal(0.5f, m.position.magnitude, 3));
            lab.Run("pj:SetCircleEffectShape(id, 1, 90) pj:Play(id, 50) pj:SetColor(id, Color(0, 0, 1, 1))");
            marks = Marks(lab);
            // The 90-degree arc of radius 1 keeps the marks in the first quadrant of the xz plane
            // at y = 0, and SetColor also recolours the live marks to blue.
            Assert.Equal(36, marks.Length);
            Assert.All(marks, m => Assert.True(m.position.x >= -1e-4f && m.position.z >= -1e-4f && m.position.y == 0 && m.startColor == Color.blue));
            lab.Run("pj:Stop(id)");
            Assert.Empty(Marks(lab));
        }

        [Fact]
        public void LorentzForce_lays_out_lines_between_the_circles_and_bends_them()
        {
            using var lab = new Lab();
            lab.Run(@"
                m = CreateAgent('Magnet') ring = m:AddChild('Ring')
                lf = m:AddComponent('AgentComponent_VLabLorentzForce')
                lf:Bind(m.ownerID)
                id = lf:Create('Ring', 1, 2)");
            var ring = (GameObject)lab.Get("ring");
            Assert.Equal(12, ring.GetComponentsInChildren<LineRenderer>().Length);
            lab.Run(@"
                lf:UpdateLineLayout(id, 45) lf:SetBendMultiple(id, 1) lf:SetLineOutWard(id, false) Step(1)
                line = ring.transform:Find('Line0'):GetComponent(luanet.ctype(LineRenderer))");
            // Laying the lines out again at 45 degrees leaves 360 / 45 = 8 lines.
            Assert.Equal(8, ring.GetComponentsInChildren<LineRenderer>().Length);
            // Line0 starts on the inner circle of radius 1 along +x and ends on the outer circle
            // of radius 2 along +z.
            Assert.True(new Vector3(1, 0, 0) == (Vector3)lab.Get("line:GetPosition(0)"));
            Assert.True(new Vector3(0, 0, 2) == (Vector3)lab.Get("line:GetPosition(line.positionCount - 1)"));
            Assert.True(lab.Num("line.material.mainTextureOffset.x") > 0);
            lab.Run("lf:SetAllLineEnable(id, false)");
            Assert.Equal(false, lab.Get("line.enabled"));
            Assert.Equal(int.MinValue, lab.Num("lf:Create('Nope', 1, 2)"));
        }

        [Fact]
        public void Rope_is_built_under_the_part_and_lengthens_shortens_and_hangs()
        {
            using var lab = new Lab();
            // Each CreateController sets up a child of the given agent under its path, so later
            // rope calls name only 'Hook' or 'Arm'.
            lab.Run(@"
                crane = CreateAgent('Crane') hook = crane:AddChild('Hook')
                other = CreateAgent('Other') other:AddChild('Arm')
                rc = crane:AddComponent('AgentComponent_VLabRopeController')
                rc:Bind(crane.ownerID)
                assert(rc:CreateController(crane.ownerID, 'Hook', 'pkg'))
                assert(rc:CreateController(other.ownerID, 'Arm', 'pkg'))
                ok = rc:CreateCapsuleColliderRope('Hook', Vector3(0,0,0), Vector3(0,-2,0), Vector3(0,0,0), 0.05, 0.2, 1, nil, 128, 0.2)
                rope = hook.transform:Find('RopeObj').gameObject");
            Assert.Equal(true, lab.Get("ok"));
            var rope = ((GameObject)lab.Get("rope")).GetComponent<QuickRope>();
            // Eleven links span the 2 units from (0,0,0) to (0,-2,0), 0.2 apart, and the last sits
            // exactly at the end point.
            Assert.Equal(11, rope.Links.Count);
            Assert.True(new Vector3(0, -2, 0) == rope.Links[10].transform.localPosition);
            Assert.Equal(1, rope.Links[0].GetComponent<CapsuleCollider>().direction);
            lab.Run("rc:ChangeLength('Hook', 1)");
            // A length of 1 at the same spacing needs 1 / 0.2 + 1 = 6 links.
            Assert.Equal(6, rope.Links.Count);
            lab.Run("rc:ExtendOrRetract('Hook', 1) Step(0.5) rc:ExtendOrRetract('Hook', 0) Step(1)");
            // Extending for half a second and then stopping grows the rope to 9 links, 1.6 units
            // at 0.2 spacing.
            Assert.Equal(9, rope.Links.Count);
            // With the hook turned 90 degrees about z and the links made physical, ten seconds of
            // simulation let the rope hang down, with link 8 below y = -1.2.
            lab.Run("hook.transform.localRotation = Quaternion.Euler(0, 0, 90) rc:SetBody('Hook', true) Step(10)");
            Assert.True(rope.Links[8].transform.position.y < -1.2f);
            // A rope also builds on the other agent's 'Arm', since a controller was created for
            // it.
            Assert.Equal(true, lab.Get("rc:CreateBoxColliderRope('Arm', Vector3(0,0,0), Vector3(0,-1,0), Vector3(0,0,0), Vector3(0.1,0.1,0.1))"));
        }

        [Fact]
        public void JingDian_reports_charges_set_from_lua()
        {
            using var lab = new Lab();
            lab.Run(@"
                rod = CreateAgent('Rod') rod:AddChild('Tip'):AddComponent(luanet.ctype(BoxCollider))
                jd = rod:AddComponent('AgentComponent_VLabJingDian')
                jd:Bind(rod.ownerID)
                ok = jd:CreateChargeComponent(1, 5)
                i = jd:AddChargeTriggerComponent('Tip')
                events = 0
                h = jd:RegisterChargeQuantityCallback(function(self, q) events = events + 1 got = q gotSelf = self end)
                jd:Set_CTC_MaxChargeQuantity(i, 10)
                jd:Set_CTC_ChargeQuantity(i, 4)");
            // Setting the charge to 4 calls the handler once, with self as the rod's insTable and
            // a table mapping key 1 to 4.
            Assert.Equal(true, lab.Get("ok"));
            Assert.Equal(4, lab.Num("jd:Get_CTC_ChargeQuantity(i)"));
            Assert.Equal(true, lab.Get("jd:HasCharge()"));
            Assert.Equal(new Dictionary<int, float> { [1] = 4 }, lab.Get("got"));
            Assert.Equal(true, lab.Get("gotSelf == rod.insTable"));
            // After unregistering, ClearCharge empties the charge without another call, so events
            // stays at 1.
            lab.Run("jd:UnregisterChargeQuantityCallback(h) jd:ClearCharge()");
            Assert.Equal(false, lab.Get("jd:HasCharge()"));
            Assert.Equal(1, lab.Num("events"));
        }

        [Fact]
        public void JingDian_rubbing_charges_different_types_only_and_contact_shares_over_a_conductor()
        {
            using var lab = NewRodAndCloth(7);
            // Ten alternating frames rub the rod against the cloth, whose type 7 differs from the
            // rod's 5; the rod ends with 2 and the cloth with 4.
            lab.Run("Rub()");
            Assert.Equal(2, lab.Num("jd:Get_CTC_ChargeQuantity(i)"));
            Assert.Equal(4, lab.Num("jc:Get_CTC_ChargeQuantity(k)"));
            // The cloth is moved away, then the charged rod touches the electroscope ball at (5,
            // 0.5, 0) with transfer on; the rod and the leaf each end with 2 / 3, a third of the
            // rod's 2.
            lab.Run(@"
                cloth.agentObj.transform.position = Vector3(50, 0, 0)
                es = NewElectroscope()
                jd:Enable_CTC_ChargeTransfer(i, true)
                rod.agentObj.transform.position = Vector3(5, 0.5, 0) Frame(0.02)");
            Assert.Equal(2 / 3.0, lab.Num("je:Get_CTC_ChargeQuantity(b2)"), 4);
            Assert.Equal(2 / 3.0, lab.Num("jd:Get_CTC_ChargeQuantity(i)"), 4);

            // A cloth of the rod's own type 5 gains nothing from rubbing, and neither does the
            // rod.
            using var same = NewRodAndCloth(5);
            same.Run("Rub()");
            Assert.Equal(0, same.Num("jd:GetChargeQuantity() + jc:GetChargeQuantity()"));
        }

        [Fact]
        public void JingDian_induction_charges_a_grounded_conductor_with_the_opposite_sign()
        {
            using var lab = NewRodAndCloth(7);
            // The rod, set to 2, comes near the ball, and the induction callback reports 2; after
            // the ball is grounded and the rod taken away it reports 0, and ball and leaf keep 1
            // each.
            lab.Run(@"
                jd:Set_CTC_ChargeQuantity(i, 2)
                es = NewElectroscope()
                seen = {}
                je:RegisterInductChargeQuantityCallback(function(self, idx, amount, near) seen[#seen + 1] = amount end)
                rod.agentObj.transform.position = Vector3(5, 1.3, 0) Frame(0.02)
                je:Enable_CTC_Grounded(b1, true)
                rod.agentObj.transform.position = Vector3(0, 10, 0) Frame(0.02)");
            Assert.Equal(2, lab.Num("seen[1]"));
            Assert.Equal(0, lab.Num("seen[2]"));
            Assert.Equal(1, lab.Num("je:Get_CTC_ChargeQuantity(b1)"));
            Assert.Equal(1, lab.Num("je:Get_CTC_ChargeQuantity(b2)"));
            // Once the rod's instance id is on the ignore list, bringing it back raises no
            // induction report.
            lab.Run("je:AddIgnoreInductCTCInstanceID(jd:Get_CTC_InstanceID(i)) rod.agentObj.transform.position = Vector3(5, 1.3, 0) Frame(0.02)");
            Assert.Equal(2, lab.Num("#seen"));
        }

        /// <summary>
        /// Copies the live particles of the Lua global ps into an array sized by its current count.
        /// </summary>
        static ParticleSystem.Particle[] Marks(Lab lab)
        {
            var ps = (ParticleSystem)lab.Get("ps");
            var marks = new ParticleSystem.Particle[ps.particleCount];
            ps.GetParticles(marks);
            return marks;
        }

        /// <summary>
        /// Builds a container with a 'Powder' particle system and the bullet physics control;
        /// friction is spliced into the script, and the Lua assert stops the script if
        /// InitPhysicsSystem returns false.
        /// </summary>
        static Lab NewPowder(double friction)
        {
            var lab = new Lab();
            lab.Run($@"
                c = CreateAgent('Container')
                pp = c:AddChild('Powder'):AddComponent(luanet.ctype(ParticleSystem))
                bp = c:AddComponent('AgentComponent_VLabBulletPhysicsSystemCtrl')
                bp:Bind(c.ownerID)
                assert(bp:InitPhysicsSystem('Powder', 1, {friction}))");
            return lab;
        }

        // a negative rod (type 5) that rubs a cloth of the given type ten times; the electroscope is a conductor
        static Lab NewRodAndCloth(int clothType)
        {
            var lab = new Lab();
            // Rub moves the rod between y = 0.05 and y = 0 once a frame for ten frames against the
            // cloth at x = 0.5; NewElectroscope puts a ball at (5, 0, 0) with a leaf 3 below it.
            lab.Run($@"
                rod = CreateAgent('Rod') rod:AddChild('Tip'):AddComponent(luanet.ctype(BoxCollider))
                jd = rod:AddComponent('AgentComponent_VLabJingDian') jd:Bind(rod.ownerID) jd:CreateChargeComponent(1, 5)
                i = jd:AddChargeTriggerComponent('Tip')
                jd:Enable_CTC_ChargeTransfer(i, false) jd:Set_CTC_RubMatchLabObjType(i, {clothType}) jd:Set_CTC_OnceRubProduceChargeQuantity(i, 0.5)
                cloth = CreateAgent('Cloth') cloth:AddChild('Face'):AddComponent(luanet.ctype(BoxCollider))
                jc = cloth:AddComponent('AgentComponent_VLabJingDian') jc:Bind(cloth.ownerID) jc:CreateChargeComponent(1, {clothType})
                k = jc:AddChargeTriggerComponent('Face', true, false, 1) jc:Set_CTC_RubMatchLabObjType(k, 5)
                cloth.agentObj.transform.position = Vector3(0.5, 0, 0)
                function Rub() for n = 1, 10 do rod.agentObj.transform.position = Vector3(0, 0.05 * (n % 2), 0) Frame(0.02) end end
                function NewElectroscope()
                    local es = CreateAgent('Electroscope')
                    es:AddChild('Ball'):AddComponent(luanet.ctype(BoxCollider))
                    es:AddChild('Leaf'):AddComponent(luanet.ctype(BoxCollider)).transform.localPosition = Vector3(0, -3, 0)
                    je = es:AddComponent('AgentComponent_VLabJingDian') je:Bind(es.ownerID) je:CreateChargeComponent(0, 9)
                    b1 = je:AddChargeTriggerComponent('Ball') b2 = je:AddChargeTriggerComponent('Leaf')
                    es.agentObj.transform.position = Vector3(5, 0, 0)
                    return es
                end");
            return lab;
        }
    }
}
