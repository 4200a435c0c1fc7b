/*
 * Drives the chemicals abilities through Lua scripts run in a Lab, then reads Lua values back. It
 * checks how liquids, smoke, powder, solid lumps, bubbles, flames and solid particles look and
 * behave. The chemicals-control tests start from NewBeaker. They call the control's Create methods
 * to get an id, then pass that id to the Set methods. A failing Lua call surfaces as
 * LuaScriptException, which several tests expect for values that have no database entry or are out
 * of range.
 */
using NLua.Exceptions;
using UnityEngine;
using Xunit;

namespace VLabAbility.Tests
{
    /// <summary>Chemicals' looks from the chemicals database, phenomena, flames and solid lumps.</summary>
    public class ChemicalsTests
    {
        /// <summary>
        /// Lua import calls that make the listed assemblies and namespaces visible, so later script
        /// text can name their types through luanet.ctype.
        /// </summary>
        const string Imports = @"
            import('VLabAbility', 'VLabGeneralAbility')
            import('VLabAbility', 'NDVLab.LabFramework')
            import('VLabAbility', 'ASEAgentClipObject')
            import('VLabAbility', 'ASEVLabChemistryContainer')
            import('LiquidVolumeFX')";

        /// <summary>
        /// Builds a beaker entity with a Liquid child and a chemicals control bound to it. The Lua
        /// assert makes Run fail at once if Bind returns false or nil, so no test goes on with an
        /// unbound control. The caller owns the returned Lab and disposes it.
        /// </summary>
        static Lab NewBeaker()
        {
            var lab = new Lab();
            lab.Run(Imports + @"
                beaker = CreateAgent('Beaker')
                liq = beaker:AddChild('Liquid')
                cc = beaker:AddComponent('AgentComponent_VLabChemicalsCtrl')
                assert(cc:Bind(beaker.ownerID))");
            return lab;
        }

        /// <summary>
        /// Compares colours by summing the absolute differences of all four channels and requiring
        /// the sum to stay under 1e-4. Float rounding in derived colours passes, while any visible
        /// channel error fails with both values in the message.
        /// </summary>
        static void Near(Color e, object actual)
        {
            var c = (Color)actual;
            Assert.True(Mathf.Abs(c.r - e.r) + Mathf.Abs(c.g - e.g) + Mathf.Abs(c.b - e.b) + Mathf.Abs(c.a - e.a) < 1e-4f, $"{e} != {c}");
        }

        [Fact]
        public void ChemicalsCtrl_liquid_takes_the_database_look_at_its_concentration()
        {
            using var lab = NewBeaker();
            lab.Run(@"
                lid = cc:CreateLiquid('Liquid', 1)
                cc:SetLiquidLevel(lid, 0.7)
                cc:SetLiquidContent(lid, {CuSO4 = 0.5})
                lv = liq:GetComponent(luanet.ctype(LiquidVolume))");
            // At concentration 0.5, CuSO4 gives alpha 0.4 and half-strength blue (0, 0, 0.5). The
            // level keeps the 0.7 set before the content.
            Assert.Equal(0.4, lab.Num("lv.alpha"), 4);
            Near(new Color(0, 0, 0.5f, 1), lab.Get("lv.liquidColor1"));
            Assert.Equal(0.7, lab.Num("lv.level"), 4);
        }

        [Fact]
        public void ChemicalsCtrl_whole_number_amounts_count_and_several_chemicals_are_averaged()
        {
            using var lab = NewBeaker();
            lab.Run(@"
                lid = cc:CreateLiquid('Liquid', 0)
                cc:SetLiquidContent(lid, {CuSO4 = 1})
                lv = liq:GetComponent(luanet.ctype(LiquidVolume))
                single = lv.alpha
                cc:SetLiquidContent(lid, {CuSO4 = 1, KMnO4 = 1})");
            // A whole-number amount of 1 counts as full strength: CuSO4 alone gives alpha 0.6,
            // above the 0.4 seen at 0.5. With plain averaging, 0.75 for the pair puts KMnO4 alone
            // at 0.9.
            Assert.Equal(0.6, lab.Num("single"), 4);
            Assert.Equal(0.75, lab.Num("lv.alpha"), 4);
            Near(new Color(0.25f, 0, 0.75f, 1), lab.Get("lv.liquidColor1"));
            // A liquid type of 5 is rejected with a Lua error, while the 0 and 1 used by these
            // tests are accepted.
            Assert.Throws<LuaScriptException>(() => lab.Run("cc:CreateLiquid('Liquid', 5)"));
        }

        [Fact]
        public void ChemicalsCtrl_smoke_takes_the_database_material_and_rises_to_the_top()
        {
            using var lab = NewBeaker();
            lab.Run(@"
                smoke = beaker:AddChild('Smoke')
                smoke:AddComponent(luanet.ctype(MeshRenderer))
                sid = cc:CreateSmoke('Smoke', 1)
                cc:SetSmokeContent(sid, {Cl2 = 1})
                Step(0.2)
                gas = smoke:GetComponent(luanet.ctype(luanet.import_type('Gas.Gas')))");
            // The renderer's material is named by the full resource path stored for Cl2, which
            // shows that the database entry was used.
            Assert.Equal("ElementResource/YaoPin/Materials/Gas_Cl2", lab.Get("smoke:GetComponent(luanet.ctype(MeshRenderer)).material.name"));
            Assert.Equal(1.0, lab.Num("gas.GaoDu"), 4);
            Assert.Equal(0.1, lab.Num("gas.Height"), 4);
        }

        [Fact]
        public void ChemicalsCtrl_powder_mixes_by_ratio_and_solid_comes_from_its_prefab()
        {
            using var lab = NewBeaker();
            lab.Run(@"
                powder = beaker:AddChild('Powder')
                powder:AddComponent(luanet.ctype(MeshRenderer))
                fid = cc:CreateFlowSolid('Powder')
                cc:SetFlowSolidContent(fid, {CuO = 3, NaCl = 1})
                fw = powder:GetComponent(luanet.ctype(FenmoWrapper))
                nacl = string.find(fw.MatPaths[0], 'NaCl') and 0 or 1
                hidden = powder:GetComponent(luanet.ctype(MeshRenderer)).enabled
                cc:SetFlowSolidLevel(fid, 0.4)
                Resources.Register('ElementResource/YaoPin/Solid/Zn', GameObject('ZnLump'))
                sid = cc:CreateSolid('Liquid', 'Zn', 'zn1')");
            // The order of MatPaths is not fixed by the test. So nacl is the index holding the
            // NaCl path (0 if the first path contains NaCl, else 1), and the other chemical sits
            // at 1 - nacl.
            Assert.Equal("Assets/Resources/ElementResource/YaoPin/Materials/Powder_NaCl.mat", lab.Get("fw.MatPaths[nacl]"));
            // Weights are shares of the total amount: CuO 3 and NaCl 1 sum to 4, giving NaCl 1/4 =
            // 0.25 and CuO 3/4 = 0.75.
            Assert.Equal(0.25, lab.Num("fw.Weights[nacl]"), 4);
            Assert.Equal(0.75, lab.Num("fw.Weights[1 - nacl]"), 4);
            // hidden was read before SetFlowSolidLevel. The renderer stays disabled after content
            // alone and is enabled only once a level is set.
            Assert.Equal(false, lab.Get("hidden"));
            Assert.Equal(true, lab.Get("powder:GetComponent(luanet.ctype(MeshRenderer)).enabled"));
            // The GameObject registered at the Zn solid path is what CreateSolid instantiates
            // under Liquid, renamed to zn1. The full path joins the parent path and that name.
            Assert.Equal("Liquid/zn1", lab.Get("cc:GetSolidFullPath(sid)"));
            Assert.Equal("zn1", lab.Get("liq.transform:GetChild(0).name"));
            // Unobtainium has no solid entry, so CreateSolid raises a Lua error.
            Assert.Throws<LuaScriptException>(() => lab.Run("cc:CreateSolid('Liquid', 'Unobtainium', 'u')"));
            // 写入数据库后再读，得到刚写入的数据
            lab.Run(@"
                import('VLabAbility', 'IxroTix')
                db = ChemicalsDataBase(Application.streamingAssetsPath .. '/DataBase/Chemicals.db')
                before = db:GetSolidData('Fe')
                db:WriteChemicalsSolidData(ChemicalSolidData('ElementResource/YaoPin/Solid/Fe', 'NoScript', nil), 'Fe')");
            // Fe has no solid data before the write, so the write adds a new entry that the next
            // read returns with the given resource path.
            Assert.Null(lab.Get("before"));
            Assert.Equal("ElementResource/YaoPin/Solid/Fe", lab.Get("db:GetSolidData('Fe')[0].ResURL"));
        }

        [Fact]
        public void ChemicalPhenomenon_creates_counts_and_destroys_bubbles_at_a_child()
        {
            using var lab = new Lab();
            lab.Run(@"
                cup = CreateAgent('Cup')
                liq = cup:AddChild('Liquid')
                ph = cup:AddComponent('AgentComponent_VLabChemicalPhenomenon')
                assert(ph:Bind(cup.ownerID))
                pid = ph:Create('Liquid', 7, {positionX = 0.1, positionY = 1})");
            // Create returns a nonzero id for a phenomenon of type 7. GetCount counts per type, so
            // it rises to 1 here and falls back to 0 after Destory.
            Assert.NotEqual(0.0, lab.Num("pid"));
            Assert.Equal(true, lab.Get("ph:IsExist(pid)"));
            Assert.Equal(1, lab.Num("ph:GetCount(7)"));
            // positionX and positionY from the table become the new child's local x and y under
            // Liquid, with z left at 0.
            Assert.Equal(new Vector3(0.1f, 1, 0), (Vector3)lab.Get("liq.transform:GetChild(0).localPosition"));
            lab.Run("ph:Destory(pid)");
            Assert.Equal(false, lab.Get("ph:IsExist(pid)"));
            Assert.Equal(0, lab.Num("ph:GetCount(7)"));
        }

        [Fact]
        public void ChemicalPhenomenon_gas_coming_in_from_a_linked_tube_bubbles_at_the_tube_tip()
        {
            using var lab = new Lab();
            lab.Run(Imports + @"
                cup = CreateAgent('Cup')
                liq = cup:AddChild('Liquid')
                liq.transform.localPosition = Vector3(0, 1, 0)
                box = cup.agentObj:AddComponent(luanet.ctype(ChemistryContainer))
                box:SetContainerProperty('LiquidMeshPath', 'Liquid')
                tube = CreateAgent('Tube')
                tip = tube:AddChild('Tip')
                tip.transform.position = Vector3(0.2, 1.5, 0)
                link = tube.agentObj:AddComponent(luanet.ctype(ChemistryContainer))
                link.ContainerID = 'L1'
                link:SetContainerProperty('LinkBubbleGuid', 'G1')
                link:SetContainerProperty('QiPaoEmitPosPath', 'Tip')
                VLabSceneMgr.Register('G1', tube.agentObj)
                ph = cup:AddComponent('AgentComponent_VLabChemicalPhenomenon')
                assert(ph:Bind(cup.ownerID))
                Step(0.1)
                -- Bind 了两次（取得能力时一次），气体过滤器只登记一次：转入共计 1 才冒泡
                box:SetArtifact('o2', {PhyType = 'Gas', OperateTypes = {'TransIn'}, ChangeVolume = 0.5, LinkContainerID = 'L1'})
                before = ph:GetCount(7)
                box:SetArtifact('o2', {PhyType = 'Gas', OperateTypes = {'TransIn'}, ChangeVolume = 0.5, LinkContainerID = 'L1'})");
            Assert.Equal(0, lab.Num("before"));
            Assert.Equal(1, lab.Num("ph:GetCount(7)"));
            // The bubbles sit at the tip of the tube found through the link. The tip at (0.2, 1.5,
            // 0), under a Liquid child at (0, 1, 0), gives local (0.2, 0.5, 0).
            Assert.Equal(new Vector3(0.2f, 0.5f, 0), (Vector3)lab.Get("liq.transform:GetChild(0).localPosition"));
            lab.Run("ph:DestroyQiPaoParticle()");
            // DestroyQiPaoParticle stops the emitter's ParticleSystem but leaves its object in
            // place, which is why GetChild(0) can still be read.
            Assert.Equal(true, lab.Get("liq.transform:GetChild(0):GetComponent(luanet.ctype(ParticleSystem)).isStopped"));
        }

        [Fact]
        public void ChemicalHuoYanAgent_lights_scales_and_puts_out_a_flame()
        {
            using var lab = new Lab();
            lab.Run(@"
                lamp = CreateAgent('Lamp')
                wick = lamp:AddChild('Lamp/Wick')
                hy = lamp:AddComponent('AgentComponent_VLabChemicalHuoYanAgent')
                assert(hy:Bind(lamp.ownerID))
                fire = hy:CreateFire('Lamp/Wick', 0)
                hy:ModifyFireScale(fire, 2)");
            // ModifyFireScale sets a uniform localScale on the flame object, so factor 2 gives (2,
            // 2, 2). DestroyFire then leaves HasFire false.
            Assert.Equal(true, lab.Get("hy:HasFire()"));
            Assert.Equal(new Vector3(2, 2, 2), (Vector3)lab.Get("wick.transform:GetChild(0).localScale"));
            lab.Run("hy:DestroyFire(fire)");
            Assert.Equal(false, lab.Get("hy:HasFire()"));
        }

        [Fact]
        public void ChemicalHuoYanAgent_swaps_the_flame_model_and_drops_its_processor_only()
        {
            using var lab = new Lab();
            lab.Run(Imports + @"
                lamp = CreateAgent('Lamp')
                wick = lamp:AddChild('Wick')
                blue = GameObject('BlueFlame')
                GameObject('Cone').transform:SetParent(blue.transform, false)
                Resources.Register('Fire/Blue', blue)
                hy = lamp:AddComponent('AgentComponent_VLabChemicalHuoYanAgent')
                hy:Bind(lamp.ownerID)
                fire = hy:CreateFire('Wick', 1)
                hy:ModifyFireScale(fire, 0.5)
                hy:ModifyFirePrefab(fire, 'Fire/Blue')
                hy:DeletcPhenomenonProcessor(fire)
                agent = lamp.agentObj:GetComponent(luanet.ctype(ChemicalHuoYanAgent))");
            // After ModifyFirePrefab, the child under Wick keeps its name HuoYan1 and its scale
            // 0.5. It now holds the Cone child of the registered BlueFlame, so the model is
            // swapped while name and scale stay.
            Assert.Equal("HuoYan1", lab.Get("wick.transform:GetChild(0).name"));
            Assert.NotNull(lab.Get("wick.transform:GetChild(0):Find('Cone')"));
            Assert.Equal(0.5, lab.Num("wick.transform:GetChild(0).localScale.x"), 4);
            Assert.Equal(true, lab.Get("hy:HasFire()"));
            // Only the processor list is emptied; the fire itself remains, as HasFire shows.
            Assert.Equal(0, lab.Num("agent.Processors.Count"));
        }

        [Fact]
        public void SolidParticle_moves_into_a_container_found_by_guid_and_reports_it()
        {
            using var lab = new Lab();
            lab.Run(Imports + @"
                zn = CreateAgent('Zn')
                b1 = CreateAgent('BeakerB')
                b1.agentObj:AddComponent(luanet.ctype(Container))
                VLabSceneMgr.Register('c-2', b1.agentObj)
                sp = zn:AddComponent('AgentComponent_VLabSolidParticle')
                sp:Bind(zn.ownerID)
                ok = sp:Init(3, 2.5, 'art-1')
                calls = {}
                sp:TransToContainerCallback(function(self, id) calls[#calls + 1] = id end)
                moved = sp:TransToContainer('c-2')");
            // Init with an explicit id stores it as the art component id. TransToContainer finds
            // its target by the guid registered with VLabSceneMgr, reparents the Zn object under
            // it and calls the callback once with that guid.
            Assert.Equal(true, lab.Get("ok"));
            Assert.Equal("art-1", lab.Get("sp:GetArtComponentID()"));
            Assert.Equal(true, lab.Get("moved"));
            Assert.Equal("BeakerB", lab.Get("zn.agentObj.transform.parent.name"));
            Assert.Equal(1, lab.Num("#calls"));
            Assert.Equal("c-2", lab.Get("calls[1]"));
            // A guid that was never registered makes TransToContainer return false.
            Assert.Equal(false, lab.Get("sp:TransToContainer('nowhere')"));
        }

        [Fact]
        public void SolidParticle_reports_mass_only_after_it_moved_a_step()
        {
            using var lab = new Lab();
            lab.Run(Imports + @"
                zn = CreateAgent('Zn')
                sp = zn:AddComponent('AgentComponent_VLabSolidParticle')
                sp:Bind(zn.ownerID)
                sp:Init(3, 2.5)
                reports = 0
                sp:RegisterMassScaleNotify(function(self) reports = reports + 1 end, zn.insTable, 0.5)
                lump = zn.agentObj:GetComponent(luanet.ctype(SolidParticle))
                lump.Mass = 2.2
                lump.Mass = 1.9");
            // Of the two mass writes, only one reaches the callback registered with step 0.5.
            // MassScale on insTable then holds the last mass, 1.9.
            Assert.Equal(1, lab.Num("reports"));
            Assert.Equal(1.9, lab.Num("zn.insTable.MassScale"), 4);
            // Without an id argument, Init makes one of 36 characters, the length of a GUID in its
            // usual hyphenated text form.
            Assert.Equal(36, ((string)lab.Get("sp:GetArtComponentID()")).Length);
        }

        [Fact]
        public void SolidParticlePhenomenon_loops_the_types_until_disposed()
        {
            using var lab = new Lab();
            lab.Run(Imports + @"
                feeder = CreateAgent('Feeder')
                spp = feeder:AddComponent('AgentComponent_VLabSolidParticlePhenomenon')
                spp:Bind(feeder.ownerID)
                ok = spp:SetPhenomenonTypes({'FenMo'})
                loop = feeder.agentObj:GetComponent(luanet.ctype(SolidParticlePhenomenon))
                Step(0.1)");
            Assert.Equal(true, lab.Get("ok"));
            // After one Step the loop is playing with the given type list. Dispose stops it and
            // removes the SolidParticlePhenomenon component from the entity.
            Assert.Equal(true, lab.Get("loop.IsPlaying"));
            Assert.Equal("FenMo", lab.Get("loop.Types[0]"));
            lab.Run("spp:Dispose()");
            Assert.Equal(false, lab.Get("loop.IsPlaying"));
            Assert.Null(lab.Get("feeder.agentObj:GetComponent(luanet.ctype(SolidParticlePhenomenon))"));
        }
    }
}
