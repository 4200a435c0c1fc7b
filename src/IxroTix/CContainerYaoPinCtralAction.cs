/*
 * Drives the visuals of one chemistry container: liquid, smoke, flowing powder and powder heap.
 * Create binds the object's container component, or a named child of a combined container, and
 * then runs Init. Init builds each visual whose mesh path the container defines and registers a
 * list-event filter for it. When the container's artifact list changes, the matching handler sums
 * volume or mass and collects each substance's percentage. It then converts the total into a level
 * and pushes both to the visual. The remaining public methods find a child under GO by path and
 * forward settings to its liquid or powder component.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using ASETool;
using IxroTix;
using VLabGeneralAbility;
using NLua;
using NDVLab.ChemistryEngine.Interface;
using ASEVLabChemistryContainer;

namespace IxroTix
{
    [Autofac.RegisterAttribute(Singleton = false)]
    class CContainerYaoPinCtralAction : CommonAbilityBase,IContainerYaoPinCtrl, ISRBindEntity
    {
        /// <summary>
        /// Set only by Create; every mesh-path property, level conversion and filter registration
        /// goes through it, so Init must not run while it is null.
        /// </summary>
        private IVLabChemistryContainerComponent _container;  //根容器
        /// <summary>
        /// Created in Init only when LiquidMeshPath is non-empty; the liquid handler exists only in
        /// that case, so it can use this without a null check.
        /// </summary>
        private CLiquidDataAdaptation _Liquid;
        /// <summary>
        /// Null when the container has no GasMeshPath; OnLiquidChanged checks it before mirroring
        /// the liquid level onto the smoke.
        /// </summary>
        private CChemicalsGas _Smoke;
        /// <summary>
        /// Created only for a non-empty FlowSolidMeshPath, together with the powder filter that
        /// updates it.
        /// </summary>
        private CChemicalsPowder _Powder;
        /// <summary>
        /// Created only for a non-empty PowderHeapMeshPath; OnPowderHeapChange still null-checks it
        /// before setting the heap value.
        /// </summary>
        private CChemicalsPowderHeap _PowderHeap;
        /// <summary>
        /// Built at construction, so it is available before Create; it turns the collected
        /// substance percentages into colours on each visual.
        /// </summary>
        private YaoPinHelper _YaoPinHelper = new YaoPinHelper();
        //监听容器列表事件过滤器
        private ArtifactListEventsFilter _LiquidFilter;
        /// <summary>
        /// Each filter instance is kept so Destroy can unregister exactly the object that Init
        /// registered; a null filter means that visual was never set up.
        /// </summary>
        private ArtifactListEventsFilter _GasFilter;
        private ArtifactListEventsFilter _PowderFilter;
        private ArtifactListEventsFilter _PowderHeapFilter;

        /// <summary>
        /// Each entry is parsed by SpecialDrugData.SetData in InitSpecialDrugList, so changes to
        /// this list only take effect on the next Init.
        /// </summary>
        public readonly List<string> SpecialDrugList = new List<string> {
            "Br2_CCl4|Br2CCl4",
            "SiO2_A-SO-C6H12O6|SiO2-A-SO-C6H12O6",
            "A-AM-(C6H10O5)100_A-AM-(RCHNH2COOH)20|A-AM-(C6H10O5)100-A-AM-(RCHNH2COOH)20",
            "Ca5F(PO4)3_P2O5|Ca5F(PO4)3-P2O5"
        };

        /// <summary>
        /// Rebuilt from SpecialDrugList on every Init and consulted by MatchSepecialDrug during
        /// liquid updates.
        /// </summary>
        private List<SpecialDrugData> SpecialDrugDatas = new List<SpecialDrugData>();

        /// <summary>
        /// Multiplies each liquid substance's volume percent before it is passed to the colour
        /// helper; the default of 1.0 leaves percentages unchanged.
        /// </summary>
        private float liquidMagnification = 1.0f;


        /// <summary>
        /// Binds the container component on GO itself; if GO or the component is missing, nothing
        /// is initialised and no events are received.
        /// </summary>
        public void Create()
        {
            if (GO != null)
            {
                _container = GO.GetComponent<IVLabChemistryContainerComponent>();
                if (_container != null)
                {
                    Init();
                }
            }

        }

        /// <summary>
        /// Binds a named sub-container of a combined container instead of GO's own; any missing
        /// piece (name, GO, combine component, child) returns silently with nothing registered.
        /// </summary>
        public void Create(string childName)
        {
            if (string.IsNullOrEmpty(childName))
            {
                return;
            }

            if (null == GO)
            {
                return;
            }
            ICombineContainerComponent node = GO.GetComponent<ICombineContainerComponent>();
            if (node == null)
            {
                return;
            }
            _container = node.GetChildContainer(childName);
            if(_container == null)
            {
                return;
            }
            Init();
        }

        /// <summary>
        /// Unregisters only the filters Init created, so calling it on an uninitialised or
        /// partially initialised instance is harmless.
        /// </summary>
        public void Destroy()
        {
            if (_container != null)
            {
                if (_LiquidFilter != null) _container.UnRegisterArtifaceListNotifyFilter(_LiquidFilter);
                if (_GasFilter != null) _container.UnRegisterArtifaceListNotifyFilter(_GasFilter);
                if (_PowderFilter != null) _container.UnRegisterArtifaceListNotifyFilter(_PowderFilter);
                if (_PowderHeapFilter != null) _container.UnRegisterArtifaceListNotifyFilter(_PowderHeapFilter);
            }
        }

        /// <summary>
        /// Each table key is a child path under GO, and its value is cast to bool to toggle that
        /// child; for example {"Lid" = false} hides the child found at "Lid".
        /// </summary>
        public void ChangeModel(LuaTable table)
        {
            foreach (object path in table.Keys)
                FindUtility.FindChildGameObject(GO.transform, path.ToString()).SetActive((bool)table[path]);
        }

        /// <summary>
        /// Each of the four blocks is independent: a container that defines only LiquidMeshPath
        /// gets a liquid visual and a liquid filter, and no smoke or powder.
        /// </summary>
        void Init()
        {
            if(!string.IsNullOrEmpty(LiquidMeshPath))    //液体
            {
                _Liquid = _YaoPinHelper.CreateLiquid(GO, LiquidMeshPath, 1);

                _LiquidFilter = new ArtifactListEventsFilter(OnLiquidChanged,
                    new List<string> { ArtifactProperty.Liquid, ArtifactProperty.Solution },
                    null,
                    new List<string> {ArtifactProperty.Volume, ArtifactProperty.OperateTypes, ArtifactProperty.MatterInfos,"PH" });
                _container.RegisterArtifaceListNotifyFilter(_LiquidFilter);
            }

            if (!string.IsNullOrEmpty(GasMeshPath))    //烟
            {
                _Smoke = _YaoPinHelper.CreateSmoke(GO, GasMeshPath, 1);

                _GasFilter = new ArtifactListEventsFilter(OnGasChange,
                    null,
                    null,
                    new List<string> { ArtifactProperty.Smog },
                    new List<string> { ArtifactProperty.Volume, ArtifactProperty.OperateTypes, ArtifactProperty.MatterInfos });
                _container.RegisterArtifaceListNotifyFilter(_GasFilter);
            }

            if (!string.IsNullOrEmpty(FlowSolidMeshPath))    //粉末
            {
                _Powder = _YaoPinHelper.CreateFlowSolid(GO, FlowSolidMeshPath);

                // Starts the powder empty so nothing shows until the first powder event supplies a
                // volume.
                _Powder.SetLevel(0f);

                _PowderFilter = new ArtifactListEventsFilter(OnPowderChange,
                  new List<string> { ArtifactProperty.Volume, ArtifactProperty.OperateTypes, ArtifactProperty.MatterInfos },
                  new ParaData[]{
                    new ParaData(ArtifactProperty.PhyType,ArtifactProperty.Solid),
                    new ParaData(ArtifactProperty.ShapeType,ArtifactProperty.Powder)
                  });

                _container.RegisterArtifaceListNotifyFilter(_PowderFilter);
            }

            if(!string.IsNullOrEmpty(PowderHeapMeshPath))    //粉末
            {
                _PowderHeap = _YaoPinHelper.CreatePowderHeap(GO, PowderHeapMeshPath);
                _PowderHeapFilter = new ArtifactListEventsFilter(OnPowderHeapChange,
                  new List<string> { ArtifactProperty.Mass, ArtifactProperty.OperateTypes, ArtifactProperty.MatterInfos },
                  new ParaData[]{
                    new ParaData(ArtifactProperty.PhyType,ArtifactProperty.Solid),
                    new ParaData(ArtifactProperty.ShapeType,ArtifactProperty.Powder)
                  });
                _container.RegisterArtifaceListNotifyFilter(_PowderHeapFilter);
            }

            // Runs last and unconditionally, so the special-combination table is ready before any
            // liquid event arrives.
            InitSpecialDrugList();
        }

        /// <summary>
        /// Returns the empty string before a container is bound, which makes Init skip the powder
        /// block.
        /// </summary>
        private string FlowSolidMeshPath
        {
            get
            {
                if (_container != null)
                {
                    return _container.GetContainerProperty("FlowSolidMeshPath");
                }
                return string.Empty;
            }
            
        }
        public string GasMeshPath
        {
            get
            {
                if (_container != null)
                {
                    return _container.GetContainerProperty("GasMeshPath");
                }
                return string.Empty;
            }
            
        }
        public string LiquidMeshPath
        {
            get
            {
                if (_container != null)
                {
                    return _container.GetContainerProperty("LiquidMeshPath");
                }
                return string.Empty;
            }
        }
        public string PowderHeapMeshPath
        {
            get
            {
                if(_container != null)
                {
                    return _container.GetContainerProperty("PowderHeapMeshPath");
                }
                return string.Empty;
            }
        }
        /// <summary>
        /// Clearing first keeps repeated Init calls from duplicating entries.
        /// </summary>
        private void InitSpecialDrugList()
        {
            SpecialDrugDatas.Clear();
            for (int i = 0; i < SpecialDrugList.Count; i++)
            {
                var drugData= new SpecialDrugData();
                drugData.SetData(SpecialDrugList[i]);
                SpecialDrugDatas.Add(drugData);
            }
        }

        /// <summary>
        /// Sums the volume of every live liquid or solution entry and converts the total to one
        /// fill level for the liquid and smoke. It collects each substance's scaled percentage for
        /// the colour helper; entries without OperateTypes are ignored.
        /// </summary>
        void OnLiquidChanged(object sender, global::ASEVLabChemistryContainer.ArtifactsEventArgs e)
        {
            List<Dictionary<string, object>> Datas = e.Datas;

            if (Datas != null && 0 < Datas.Count)
            {
                List<string> operatetypes;
                object v, t;
                double aggVolume = 0;

                object phobj = null;

                Dictionary<string, float> Drug_Inf = new Dictionary<string, float>();
                foreach (var data in Datas)
                {
                    if (data.TryGetValue(ArtifactProperty.OperateTypes, out v))
                    {
                        operatetypes = v as List<string>;
                        // Entries being deleted, mixed, transferred out or taken out no longer
                        // count as contents, so they add neither volume nor colour.
                        if (!operatetypes.Contains(ArtifactProperty.Delete)
                          && !operatetypes.Contains(ArtifactProperty.Mixed)
                          && !operatetypes.Contains(ArtifactProperty.TransOut)
                          && !operatetypes.Contains(ArtifactProperty.TakeOut))
                        {
                            if (data.TryGetValue(ArtifactProperty.Volume, out t))
                            {
                                aggVolume += (double)t;
                            }

                            object matterInfos = null;
                            if (data.TryGetValue(ArtifactProperty.MatterInfos, out matterInfos)
                                && matterInfos != null
                                && matterInfos is List<ChemMatterInfo>)
                            {
                                List<ChemMatterInfo> matters = matterInfos as List<ChemMatterInfo>;
                                foreach(var item in matters)
                                {
                                    string drugName = item.matName;
                                    // Example: volumePercent 0.4 with liquidMagnification 2 gives
                                    // 0.8.
                                    float drugContent = (float)item.volumePercent* liquidMagnification;
                                    // When the same substance appears in several entries, the
                                    // first entry's value is kept and later ones are ignored.
                                    if (Drug_Inf.ContainsKey(drugName))
                                    {                                       
                                        continue;
                                    }
                                    Drug_Inf[drugName] = drugContent;
                                }
                            }

                            // Only entries carrying a PH value update the helper's pH and run the
                            // special-combination check on the substances gathered so far.
                            if (data.TryGetValue("PH", out phobj))
                            {
                                float phValue = System.Single.Parse(phobj.ToString());
                                _YaoPinHelper.SetLiquidPhValue(phValue);
                                //药品反应前检测
                                MatchSepecialDrug(ref Drug_Inf);
                            }
                        }
                    }
                }
                //height
                float level = (float)_container.GetLevel(aggVolume);
                // GetLevel turns the summed volume into a level; the smoke shares this level so it
                // sits above the liquid surface.
                _Liquid.SetLiquidLevel(level);
                if (_Smoke != null) _Smoke.SetLiquidLevel(level);

                // The colour is set from the dictionary as MatchSepecialDrug may have left it,
                // after the level is updated.
                _YaoPinHelper.SetLiquidContent(_Liquid, Drug_Inf);

            }
        }
        /// <summary>
        /// 如果包含特殊药品组合，则溶液设为白色，且无比色
        /// </summary>
        /// <param name="DrugContent"></param>
        private void MatchSepecialDrug(ref Dictionary<string, float> DrugContent)
        {
            // A combination needs at least two substances, so a single-substance or empty solution
            // is left unchanged.
            if (DrugContent.Count < 2)
                return;
            for (int i = 0; i < SpecialDrugDatas.Count; i++)
            {
                // Every special entry gets a chance to match, and each may change the shared
                // dictionary through the ref parameter.
                SpecialDrugDatas[i].MatchData(ref DrugContent);
            }
        }

        /// <summary>
        /// Handles solid powder entries: it sums their volume into a level and collects substance
        /// percentages for the powder colour.
        /// </summary>
        void OnPowderChange(object sender, global::ASEVLabChemistryContainer.ArtifactsEventArgs e)
        {
            List<Dictionary<string, object>> Datas = e.Datas;

            if (Datas == null || !(0 < Datas.Count))
            {
                return;

            }

            List<string> operatetypes;
            object v, t;
            double aggVolume = 0;

            Dictionary<string, float> Drug_Inf = new Dictionary<string, float>();
            foreach (var data in Datas)
            {
                if (data.TryGetValue(ArtifactProperty.OperateTypes, out v))
                {
                    operatetypes = v as List<string>;
                    if (!operatetypes.Contains(ArtifactProperty.Delete)
                      && !operatetypes.Contains(ArtifactProperty.Mixed)
                      && !operatetypes.Contains(ArtifactProperty.TransOut)
                      && !operatetypes.Contains(ArtifactProperty.TakeOut))
                    {
                        if (data.TryGetValue(ArtifactProperty.Volume, out t))
                        {
                            aggVolume += (double)t;
                        }

                        object matterInfos = null;
                        if (data.TryGetValue(ArtifactProperty.MatterInfos, out matterInfos)
                            && matterInfos != null
                            && matterInfos is List<ChemMatterInfo>)
                        {
                            List<ChemMatterInfo> matters = matterInfos as List<ChemMatterInfo>;
                            foreach (var item in matters)
                            {
                                string drugName = item.matName;
                                float drugContent = (float)item.volumePercent;

                                // Unlike the liquid handler, a repeated substance here is
                                // overwritten, so the last entry's percentage wins.
                                Drug_Inf[drugName] = drugContent;
                            }
                        }
                    }
                }
            }
            // The level comes from the container's GetLiquidLevel with the "Mouth" reference and
            // 0, not from GetLevel as for liquid.
            float level = (float)_container.GetLiquidLevel("Mouth", 0, aggVolume);
            _Powder.SetLevel(level);
            _YaoPinHelper.SetFlowSolidContent(_Powder, Drug_Inf);
        }

        /// <summary>
        /// Sums mass rather than volume and passes that total straight to the heap, with no level
        /// conversion.
        /// </summary>
        void OnPowderHeapChange(object sender, global::ASEVLabChemistryContainer.ArtifactsEventArgs e)
        {
            List<Dictionary<string, object>> Datas = e.Datas;
            if (Datas == null || !(0 < Datas.Count))
            {
                return;
            }
            List<string> operatetypes;
            object v, t;
            double aggVolume = 0;

            Dictionary<string, float> Drug_Inf = new Dictionary<string, float>();
            foreach (var data in Datas)
            {
                if (data.TryGetValue(ArtifactProperty.OperateTypes, out v))
                {
                    operatetypes = v as List<string>;
                    if (!operatetypes.Contains(ArtifactProperty.Delete)
                      && !operatetypes.Contains(ArtifactProperty.Mixed)
                      && !operatetypes.Contains(ArtifactProperty.TransOut)
                      && !operatetypes.Contains(ArtifactProperty.TakeOut))
                    {
                        if (data.TryGetValue(ArtifactProperty.Mass, out t))
                        {
                            // An entry whose mass is below 1e-9 is skipped entirely, so its
                            // substances are not added to the colour dictionary either.
                            if ((double)t < 1e-9)
                            {
                                continue;
                            }
                            aggVolume += (double)t;
                        }

                        object matterInfos = null;
                        if (data.TryGetValue(ArtifactProperty.MatterInfos, out matterInfos)
                            && matterInfos != null
                            && matterInfos is List<ChemMatterInfo>)
                        {
                            List<ChemMatterInfo> matters = matterInfos as List<ChemMatterInfo>;
                            foreach (var item in matters)
                            {
                                string drugName = item.matName;
                                float drugContent = (float)item.volumePercent;
                                // Substances with a percentage under 1e-10 are left out so traces
                                // do not tint the heap.
                                if (drugContent < 1e-10)
                                {
                                    continue;
                                }
                                    Drug_Inf[drugName] = drugContent;
                            }
                        }
                    }
                }
            }
            // The heap value is guarded but the content call is not, so the helper receives the
            // heap reference even when it is null.
            if (_PowderHeap != null) _PowderHeap.SetPowderHeapValue(aggVolume);
            _YaoPinHelper.SetPowderHeapContent(_PowderHeap, Drug_Inf);
        }

        /// <summary>
        /// Unlike the other handlers, only deleted or mixed entries are excluded; transferred-out
        /// or taken-out smoke still counts toward volume and colour.
        /// </summary>
        void OnGasChange(object sender, global::ASEVLabChemistryContainer.ArtifactsEventArgs e)
        {
            List<Dictionary<string, object>> Datas = e.Datas;
            if (Datas == null || !(0 < Datas.Count))
            {
                return;
            }
            List<string> operatetypes;
            object v, t;
            double aggVolume = 0;

            Dictionary<string, float> Drug_Inf = new Dictionary<string, float>();
            foreach (var data in Datas)
            {
                if (data.TryGetValue(ArtifactProperty.OperateTypes, out v))
                {
                    operatetypes = v as List<string>;
                    if (operatetypes.Contains(ArtifactProperty.Delete) || operatetypes.Contains(ArtifactProperty.Mixed))
                    {
                        continue;
                    }
                    if (data.TryGetValue(ArtifactProperty.Volume, out t))
                    {
                        aggVolume += (double)t;
                    }

                    object matterInfos = null;
                    if (data.TryGetValue(ArtifactProperty.MatterInfos, out matterInfos)
                        && matterInfos != null
                        && matterInfos is List<ChemMatterInfo>)
                    {
                        List<ChemMatterInfo> matters = matterInfos as List<ChemMatterInfo>;
                        foreach (var item in matters)
                        {
                            string gasName = item.matName;
                            float gasConent = (float)item.volumePercent;
                            if (Drug_Inf.ContainsKey(gasName))
                            {
                                continue;
                            }
                            Drug_Inf[gasName] = gasConent;
                        }
                    }
                }
            }
            float level = (float)_container.GetLevel(aggVolume);
            // A level of 0.01 or less hides the smoke completely instead of drawing a thin layer.
            if (level > 0.01f)
            {
                Dictionary<string, float> DrugInf_Filter = null;
                foreach (var item in Drug_Inf)
                {
                    // A gas above 95% dominates the colour: with {A: 0.97, B: 0.03} only A is
                    // passed on, and with no dominant gas all gases are used.
                    if (item.Value > 0.95f)
                    {
                        if (DrugInf_Filter == null)
                        {
                            DrugInf_Filter = new Dictionary<string, float>();
                        }
                        DrugInf_Filter.Add(item.Key, item.Value);
                    }
                }
                if (DrugInf_Filter == null)
                {
                    _YaoPinHelper.SetSmokeContent(_Smoke, Drug_Inf);
                }
                else
                {
                    _YaoPinHelper.SetSmokeContent(_Smoke, DrugInf_Filter);
                }

                // The smoke is only switched fully on or off here; its visible height comes from
                // the prefab.
                _Smoke.SetLevel(1f);    //烟雾高度在预制件里面配置
            }
            else
            {
                _Smoke.SetLevel(0f);
            }
        }

        /// <summary>
        /// The path is resolved under GO's transform, and a missing child or component is logged
        /// rather than thrown.
        /// </summary>
        public void ChangeLiquidTopology(string path, int topology)
        {
            if (string.IsNullOrEmpty(path))
            {
                return;
            }

            if (null == GO)
            {
                return;
            }
            // The null-conditional lets a missing child end up in the same null check as a missing
            // component.
            LiquidDataAdaptation liquid = GO.transform.Find(path)?.GetComponent<LiquidDataAdaptation>();
            if (liquid == null)
            {
                Debug.LogError("ChangeLiquidTopology error :LiquidDataAdaptation is null");
            }
                
            else
                liquid.SetContainerType(topology);

        }

        public void ChangeDoubleSidedBias(string path, float value)
        {
            if (string.IsNullOrEmpty(path))
            {
                return;
            }

            if (null == GO)
            {
                return;
            }
            LiquidDataAdaptation liquid = GO.transform.Find(path)?.GetComponent<LiquidDataAdaptation>();
            if (liquid == null)
            {
                Debug.LogError("ChangeDoubleSidedBias error :LiquidDataAdaptation is null");
            }
               
            else
                liquid.SetDoubleSidedBias(value);
        }

        /// <summary>
        /// Returns -1 on any failure, so callers can tell an error from a real level.
        /// </summary>
        public float GetLiquidLevel(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                Debug.LogError("GetLiquidLevel error :path is null");
                return -1f;
            }
            if (null == GO)
            {
                Debug.LogError("GetLiquidLevel error :GO is null");
                return -1f;
            }
            LiquidDataAdaptation liquid = GO.transform.Find(path)?.GetComponent<LiquidDataAdaptation>();
            if (liquid == null)
            {
                Debug.LogError("GetLiquidLevel error :LiquidDataAdaptation is null");
                return -1f;
            }
               
            else
                return liquid.GetLiquidLevel();
        }

        public float GetLiquidSurfaceYPosition(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                Debug.LogError("GetLiquidSurfaceYPosition error :path is null");
                return -1f;
            }
            if (null == GO)
            {
                Debug.LogError("GetLiquidSurfaceYPosition error :GO is null");
                return -1f;
            }
            LiquidDataAdaptation liquid = GO.transform.Find(path)?.GetComponent<LiquidDataAdaptation>();
            if (liquid == null)
            {
                Debug.LogError("GetLiquidSurfaceYPosition error :LiquidDataAdaptation is null");
                return -1f;
            }
                
            else
                return liquid.GetLiquidSurfaceYPosition();
        }

        /// <summary>
        /// A non-positive maxLevel is logged, but the call does not return, so the value is still
        /// passed to the component.
        /// </summary>
        public void SetLiquidMaxLevel(string path, float maxLevel)
        {
            if (string.IsNullOrEmpty(path))
            {
                Debug.LogError("SetLiquidMaxLevel error :path is null");
                return;
            }
            if (null == GO)
            {
                Debug.LogError("SetLiquidMaxLevel error :GO is null");
                return;
            }
            if (maxLevel <= 0)
            {
                Debug.LogError("SetLiquidMaxLevel error :maxLevel lessThan 0");
            }
            LiquidDataAdaptation liquid = GO.transform.Find(path)?.GetComponent<LiquidDataAdaptation>();
            if (liquid == null)
            {
                Debug.LogError("SetLiquidMaxLevel error :LiquidDataAdaptation is null");
                return;
            }
               
            liquid.SetLiquidMaxLevel(maxLevel);
        }

        public void SetLiquidRippleStrength(string path, float strength)
        {
            if (string.IsNullOrEmpty(path))
            {
                Debug.LogError("SetLiquidMaxLevel error :path is null");
                return;
            }
            if (null == GO)
            {
                Debug.LogError("SetLiquidMaxLevel error :GO is null");
                return;
            }
            LiquidDataAdaptation liquid = GO.transform.Find(path)?.GetComponent<LiquidDataAdaptation>();
            if (liquid == null)
            {
                Debug.LogError("SetLiquidMaxLevel error :LiquidDataAdaptation is null");
                return;
            }
               
            liquid.SetLiquidRippleStrength(strength);
        }

        /// <summary>
        /// Only stored; it affects colours from the next liquid event, not the liquid currently
        /// shown.
        /// </summary>
        public void SetLiquidMagnification(float value)
        {
            if (_YaoPinHelper != null)
            {
                liquidMagnification = value;
                
            }
        }

        /// <summary>
        /// Works on the powder wrapper found at path rather than on the _Powder created in Init.
        /// </summary>
        public void SetFlowSolidMiniShowLevel(string path, float level)
        {
            if (string.IsNullOrEmpty(path))
            {
                Debug.LogError("SetFlowSolidMiniShowLevel error :path is null");
                return;
            }
            if (null == GO)
            {
                Debug.LogError("SetFlowSolidMiniShowLevel error :GO is null");
                return;
            }
            FenmoWrapper fenmo = GO.transform.Find(path)?.GetComponent<FenmoWrapper>();
            if (fenmo == null)
            {
                Debug.LogError("SetFlowSolidMiniShowLevel error :fenmo is null");
                return;
            }
            fenmo.SetMiniShowLevel(level);

        }
    }
}
