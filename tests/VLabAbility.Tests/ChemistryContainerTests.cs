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
            Assert.Single(go.GetComponents<Container>());
            Assert.NotNull(go.GetComponent<ASEVLabChemistryContainer.IVLabChemistryContainerComponent>());
            Assert.Equal(1, lab.Num("calls"));
            Assert.Equal(true, lab.Get("gotSelf"));
            Assert.Equal(1, ((JsonData)lab.Get("got"))["v"].AsInt);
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
            Assert.Null(go.transform.Find("Spout").GetComponent<PourWaterEffect>());
            Assert.Equal(0, lab.Num("calls"));
            Assert.Equal(false, lab.Get("status"));
            lab.Run("box:AddPourWater('Spout')");
            Assert.Equal(PourWaterEffect.PouringType.Stream, go.transform.Find("Spout").GetComponent<PourWaterEffect>().Type);
        }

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

        static float Height(Lab lab) => ((GameObject)lab.Get("tube")).GetComponent<LiquidSuctionHelpper>().Height;

        [Fact]
        public void LiquidSuction_column_follows_the_containers_liquid_volume()
        {
            using var lab = Dropper();
            Assert.Equal(0, Height(lab));
            lab.Run("c:SetArtifact('a', {PhyType='Liquid', Volume=30.0, OperateTypes={'Add'}, MatterInfos={{matName='H2O', volumePercent=1.0}}})");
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
            Assert.Equal(0.4f, Height(lab), 4);
            lab.Run("c:SetArtifact('a', {PhyType='Solution', Volume=40.0, OperateTypes={'Delete'}})");
            Assert.Equal(0f, Height(lab), 4);
            lab.Run("s:Destroy() c:SetArtifact('d', {PhyType='Liquid', Volume=90.0, OperateTypes={'Add'}})");
            Assert.Equal(0f, Height(lab), 4);
        }

        [Fact]
        public void LiquidSuction_column_flows_up_when_drawing_and_down_when_dispensing()
        {
            using var lab = Dropper();
            lab.Run("c:SetArtifact('a', {PhyType='Liquid', Volume=50.0, OperateTypes={'Add'}}) s:SetLiquidDirection(1) Step(1)");
            var mat = ((GameObject)lab.Get("tube")).transform.Find("LiquidColumn").GetComponent<MeshRenderer>().material;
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
            Assert.False(go.GetComponent<LiquidVolumeAbility>().enabled);
            Assert.False(go.GetComponent<LiquidVolume>().enabled);
            Assert.Equal(0.5f, go.GetComponent<LiquidVolume>().level);
        }
    }
}
