/*
 * Exercises the container abilities from Lua and checks the Unity objects they produce. It covers
 * container events and mouth setup, pour effects, a dropper's liquid column, LiquidVolume
 * settings, a reagent bottle's liquid and powder heap, and database looks applied to a child
 * liquid or smoke. The Dropper and Bottle helpers build an entity with a ChemistryContainer plus
 * the ability under test. Tests then feed the container with SetArtifact calls, whose PhyType,
 * OperateTypes and volume or mass decide what the ability shows. Assertions read the resulting
 * components straight from the GameObjects returned by Lab.Get.
 */
using LitJson;
using LiquidVolumeFX;
using UnityEngine;
using VLabGeneralAbility;
using Xunit;

namespace VLabAbility.Tests
{
    public class ChemistryContainerTests
    {
        [Fact]
        public void Container_turns_the_entity_into_a_chemistry_container_and_fires_named_events()
        {
            using var lab = new Lab();
            lab.Run(@"
                beaker = CreateAgent('Beaker')
                beaker:AddChild('Mouth')
                box = beaker:AddComponent('AgentComponent_VLabContainer')
                box:Bind(beaker.ownerID)
                calls = 0
                box:RegisterEvent('Full', function(self, data) calls = calls + 1; gotSelf = self == beaker.insTable; got = data end)
                box:EmitEvent('Full', {v = 1})
                box:TrySetContainerRotation(Vector3(0, 0, 30))
                mouthOk = box:SetMouth('Mouth')");
            var go = (GameObject)lab.Get("beaker.agentObj");
            // Binding adds exactly one Container, along with the chemistry-container interface
            // component checked next.
            Assert.Single(go.GetComponents<Container>());
            Assert.NotNull(go.GetComponent<ASEVLabChemistryContainer.IVLabChemistryContainerComponent>());
            Assert.Equal(1, lab.Num("calls"));
            Assert.Equal(true, lab.Get("gotSelf"));
            // The Lua table passed to EmitEvent arrives in the handler as JsonData, so its v field
            // is read with AsInt.
            Assert.Equal(1, ((JsonData)lab.Get("got"))["v"].AsInt);
            // TrySetContainerRotation sets local Euler angles, here z = 30. SetMouth points
            // Container.Mouth at the named child.
            Assert.Equal(30, go.transform.localEulerAngles.z, 3);
            Assert.Same(go.transform.Find("Mouth"), go.GetComponent<Container>().Mouth);
        }

        [Fact]
        public void Container_rejects_unknown_pour_types_drops_removed_events_and_has_no_physics_before_init()
        {
            using var lab = new Lab();
            lab.Run(@"
                beaker = CreateAgent('Beaker')
                beaker:AddChild('Spout')
                box = beaker:AddComponent('AgentComponent_VLabContainer')
                box:Bind(beaker.ownerID)
                box:AddPourWater('Spout', 3)
                calls = 0
                box:RegisterEvent('Full', function() calls = calls + 1 end)
                box:RemoveEvent('Full')
                box:EmitEvent('Full', 'x')
                status = box:SetBulletSystemStatus(true)");
            var go = (GameObject)lab.Get("beaker.agentObj");
            // Pour type 3 is not a known type, so no PourWaterEffect is added. Called without a
            // type, AddPourWater uses Stream.
            Assert.Null(go.transform.Find("Spout").GetComponent<PourWaterEffect>());
            // RemoveEvent drops the Full handler, so the later EmitEvent calls nothing.
            Assert.Equal(0, lab.Num("calls"));
            // SetBulletSystemStatus returns false while the physics system has not been set up.
            Assert.Equal(false, lab.Get("status"));
            lab.Run("box:AddPourWater('Spout')");
            Assert.Equal(PourWaterEffect.PouringType.Stream, go.transform.Find("Spout").GetComponent<PourWaterEffect>().Type);
        }

        /// <summary>
        /// Builds a dropper whose DaoGuan child gets a LiquidSuctionHelpper from s:Create. The
        /// column height then follows the ChemistryContainer on the same entity.
        /// </summary>
        static Lab Dropper()
        {
            var lab = new Lab();
            lab.Run(@"
                import('VLabAbility', 'ASEVLabChemistryContainer')
                dropper = CreateAgent('Dropper')
                tube = dropper:AddChild('DaoGuan')
                c = dropper.agentObj:AddComponent(luanet.ctype(ChemistryContainer))
                s = dropper:AddComponent('AgentComponent_VLabContainerLiquidSuction')
                s:Bind(dropper.ownerID)
                s:Create('DaoGuan')");
            return lab;
        }

        /// <summary>
        /// Reads the column height from the helper on the tube child.
        /// </summary>
        static float Height(Lab lab) => ((GameObject)lab.Get("tube")).GetComponent<LiquidSuctionHelpper>().Height;

        [Fact]
        public void LiquidSuction_column_follows_the_containers_liquid_volume()
        {
            using var lab = Dropper();
            Assert.Equal(0, Height(lab));
            lab.Run("c:SetArtifact('a', {PhyType='Liquid', Volume=30.0, OperateTypes={'Add'}, MatterInfos={{matName='H2O', volumePercent=1.0}}})");
            // With no liquid the height is 0. A 30-unit liquid gives 0.3, one hundredth per unit.
            Assert.Equal(0.3f, Height(lab), 4);
        }

        [Fact]
        public void LiquidSuction_counts_only_liquids_still_in_the_container_and_stops_after_Destroy()
        {
            using var lab = Dropper();
            lab.Run(@"
                c:SetArtifact('a', {PhyType='Solution', Volume=40.0, OperateTypes={'Add'}})
                c:SetArtifact('b', {PhyType='Liquid', Volume=20.0, OperateTypes={'TransOut'}})
                c:SetArtifact('p', {PhyType='Solid', ShapeType='Powder', Volume=50.0, OperateTypes={'Add'}})");
            // Only the 40 units of Solution count: the Liquid marked TransOut has left, and the
            // powder is not a liquid. That gives 40 × 0.01 = 0.4.
            Assert.Equal(0.4f, Height(lab), 4);
            lab.Run("c:SetArtifact('a', {PhyType='Solution', Volume=40.0, OperateTypes={'Delete'}})");
            // Deleting the solution leaves no liquid, so the height drops to 0.
            Assert.Equal(0f, Height(lab), 4);
            lab.Run("s:Destroy() c:SetArtifact('d', {PhyType='Liquid', Volume=90.0, OperateTypes={'Add'}})");
            // After s:Destroy the column no longer follows the container, so adding 90 units
            // leaves it at 0.
            Assert.Equal(0f, Height(lab), 4);
        }

        [Fact]
        public void LiquidSuction_column_flows_up_when_drawing_and_down_when_dispensing()
        {
            using var lab = Dropper();
            lab.Run("c:SetArtifact('a', {PhyType='Liquid', Volume=50.0, OperateTypes={'Add'}}) s:SetLiquidDirection(1) Step(1)");
            var mat = ((GameObject)lab.Get("tube")).transform.Find("LiquidColumn").GetComponent<MeshRenderer>().material;
            // Direction 1 scrolls the column texture offset upward over one second. Direction -1
            // for two seconds runs it back past zero to below -0.4, so the sign of the direction
            // sets the flow.
            Assert.True(mat.mainTextureOffset.y > 0.4f);
            lab.Run("s:SetLiquidDirection(-1) Step(2)");
            Assert.True(mat.mainTextureOffset.y < -0.4f);
        }

        [Fact]
        public void LiquidVolume_SetLiquid_puts_topology_and_colours_on_the_childs_liquid()
        {
            using var lab = new Lab();
            lab.Run(@"
                flask = CreateAgent('Flask')
                liquid = flask:AddChild('Flask/Liquid')
                lv = flask:AddComponent('AgentComponent_VLabactionuidVolumeAbility')
                lv:Bind(flask.ownerID)
                lid = lv:Create('Flask/Liquid')
                lv:SetLiquid(lid, 1, Color(1, 0, 0, 1), Color(0, 0, 1, 1))
                lv:SetextentsScale(lid, Vector3(1, 2, 1))");
            var go = (GameObject)lab.Get("liquid");
            var ability = go.GetComponent<LiquidVolumeAbility>();
            // SetLiquid stores topology and both colours on LiquidVolumeAbility. SetextentsScale
            // reaches the LiquidVolume, whose level reads 0.91 afterwards though no level was
            // passed.
            Assert.Equal(1, ability.topology);
            Assert.Equal(Color.red, ability.liquidColor1);
            Assert.Equal(Color.blue, ability.liquidColor2);
            var fx = go.GetComponent<LiquidVolume>();
            Assert.Equal(0.91f, fx.level, 4);
            Assert.Equal(new Vector3(1, 2, 1), fx.extentsScale);
        }

        [Fact]
        public void LiquidVolume_SetEnabled_switches_both_parts_and_unknown_ids_are_ignored()
        {
            using var lab = new Lab();
            lab.Run(@"
                flask = CreateAgent('Flask')
                liquid = flask:AddChild('Liquid')
                lv = flask:AddComponent('AgentComponent_VLabactionuidVolumeAbility')
                lv:Bind(flask.ownerID)
                lid = lv:Create('Liquid')
                lv:Setlevel(lid + 1, 0.1)
                lv:SetEnabled(lid, false)");
            var go = (GameObject)lab.Get("liquid");
            // SetEnabled(false) turns off both the ability and the LiquidVolume on the same child.
            Assert.False(go.GetComponent<LiquidVolumeAbility>().enabled);
            Assert.False(go.GetComponent<LiquidVolume>().enabled);
            // Setlevel was called with lid + 1, an id Create never returned, so it is ignored and
            // the level stays at 0.5.
            Assert.Equal(0.5f, go.GetComponent<LiquidVolume>().level);
            Assert.Equal(0, lab.Num("lv:Create('Nope')"));   // 没有这个子物体
        }
            /// <summary>
            /// Builds a reagent bottle whose ChemistryContainer names Liquid and Heap as its liquid
            /// and powder-heap meshes. Cap is an extra child for ChangeModel to show or hide.
            /// </summary>
            static Lab Bottle()
        {
            var lab = new Lab();
            lab.Run(@"
                import('VLabAbility', 'VLabGeneralAbility')
                import('VLabAbility', 'ASEVLabChemistryContainer')
                bottle = CreateAgent('YaoPin')
                liquid = bottle:AddChild('Liquid')
                heap = bottle:AddChild('Heap')
                cap = bottle:AddChild('Cap')
                c = bottle.agentObj:AddComponent(luanet.ctype(ChemistryContainer))
                c:SetContainerProperty('LiquidMeshPath', 'Liquid')
                c:SetContainerProperty('PowderHeapMeshPath', 'Heap')
                yp = bottle:AddComponent('AgentComponent_VLabContainerYaoPinCtrl')
                yp:Bind(bottle.ownerID)
                yp:Create()");
            return lab;
        }

        [Fact]
        public void YaoPin_liquid_level_and_look_follow_the_bottles_contents()
        {
            using var lab = Bottle();
            lab.Run("c:SetArtifact('s', {PhyType='Solution', Volume=50.0, OperateTypes={'Add'}, MatterInfos={{matName='CuSO4', volumePercent=1.0}}})");
            // 50 units give level 0.5. CuSO4 at volumePercent 1 shows the full-strength look seen
            // elsewhere: alpha 0.6 and pure blue.
            Assert.Equal(0.5, lab.Num("yp:GetLiquidLevel('Liquid')"), 4);
            var lv = ((GameObject)lab.Get("liquid")).GetComponent<LiquidVolume>();
            Assert.Equal(0.6f, lv.alpha, 4);
            Assert.Equal(Color.blue, lv.liquidColor1);
        }

        [Fact]
        public void YaoPin_reads_each_liquids_own_pH_and_ChangeModel_shows_or_hides_children()
        {
            using var lab = Bottle();
            lab.Run(@"
                c:SetArtifact('w', {PhyType='Liquid', Volume=10.0, OperateTypes={'Add'}})
                c:SetArtifact('p', {PhyType='Liquid', Volume=10.0, OperateTypes={'Add'}, PH=10.0, MatterInfos={{matName='C20H14O4', volumePercent=0.1}}})
                yp:ChangeModel({Cap = false})");
            var lv = ((GameObject)lab.Get("liquid")).GetComponent<LiquidVolume>();
            // The colour comes from p, which carries its own PH 10, although w with no PH was
            // added first.
            Assert.Equal(new Color(1, 0.2f, 0.6f, 1), lv.liquidColor1);
            // ChangeModel sets each named child active or inactive from the table's booleans.
            Assert.False(((GameObject)lab.Get("cap")).activeSelf);
            lab.Run("yp:ChangeModel({Cap = true})");
            Assert.True(((GameObject)lab.Get("cap")).activeSelf);
        }

        [Fact]
        public void YaoPin_powder_heap_grows_with_mass_and_takes_the_chemicals_texture()
        {
            using var lab = Bottle();
            lab.Run("c:SetArtifact('cuo', {PhyType='Solid', ShapeType='Powder', Mass=1.25, OperateTypes={'Add'}, MatterInfos={{matName='CuO', volumePercent=1.0}}})");
            var heap = ((GameObject)lab.Get("heap")).GetComponent<PowderHeapper>();
            // The heap keeps the artifact's mass, and 1.25 gives a vertical scale of 0.5. The
            // texture path ends in Powder_ followed by the chemical name.
            Assert.Equal(1.25, heap.Mass);
            Assert.Equal(0.5f, heap.transform.localScale.y, 4);
            Assert.Equal("ElementResource/YaoPin/Textures/Powder_CuO", heap.TexturePaths[0]);
        }

        [Fact]
        public void LiquidDataAdaptation_gives_a_child_liquid_the_database_look_at_a_concentration()
        {
            using var lab = new Lab();
            lab.Run(@"
                pipe = CreateAgent('Pipe')
                liquid = pipe:AddChild('Liquid')");
            var lv = ((GameObject)lab.Get("liquid")).AddComponent<LiquidVolume>();
            lv.level = 0.8f;
            lab.Run(@"
                a = pipe:AddComponent('AgentComponent_VLabLiquidDataAdaptation')
                a:Bind(pipe.ownerID)
                a:LiquidAdaptation('Liquid', 'CuSO4', 0.5)");
            // The LiquidVolume is added from C# with level 0.8. LiquidAdaptation leaves that level
            // alone while setting alpha and colour: CuSO4 at 0.5 gives alpha 0.4 and half blue.
            Assert.Equal(0.8f, lv.level);
            Assert.Equal(0.4f, lv.alpha, 4);
            Assert.Equal(new Color(0, 0, 0.5f, 1), lv.liquidColor1);
            lab.Run("a:LiquidAdaptation('Liquid', 'CuSO4', 2)");
            // Concentration 2 gives alpha 0.6, the same as at 1, so amounts above 1 add no
            // strength.
            Assert.Equal(0.6f, lv.alpha, 4);
        }

        [Fact]
        public void LiquidDataAdaptation_smoke_takes_its_material_and_shows_only_above_zero()
        {
            using var lab = new Lab();
            // The materials are registered with shaders named Air and Cl2, so the shader name on
            // the renderer shows which material was applied.
            lab.Run(@"
                Resources.Register('ElementResource/YaoPin/sunmingde/Materials/Gas_Colorless_Blend', Material(Shader.Find('Air')))
                Resources.Register('ElementResource/YaoPin/Materials/Gas_Cl2', Material(Shader.Find('Cl2')))
                pipe = CreateAgent('Pipe')
                smoke = pipe:AddChild('Smoke')
                smoke:AddComponent(luanet.ctype(MeshRenderer))
                a = pipe:AddComponent('AgentComponent_VLabLiquidDataAdaptation')
                a:Bind(pipe.ownerID)
                a:SmokeAdaptation('Smoke', 'Cl2', 0.8)");
            var smoke = (GameObject)lab.Get("smoke");
            Assert.True(smoke.activeSelf);
            Assert.Equal("Cl2", smoke.GetComponent<MeshRenderer>().material.shader.name);
            // An amount of 0 hides the smoke object.
            lab.Run("a:SmokeAdaptation('Smoke', 'Cl2', 0)");
            Assert.False(smoke.activeSelf);
        }
    }
}
