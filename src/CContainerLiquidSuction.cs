/*
 * Drives a liquid-height display for a container. Create attaches a LiquidSuctionHelpper to a
 * named child of GO and subscribes to the container's artifact notifications for liquid and
 * solution entries. Each notification sums the volume of entries still in the container, converts
 * it to a level through the container component and pushes that height to the helper. Destroy
 * removes the subscription, so it pairs with a Create that reached registration. SpecialDrugData
 * parses a name rule and rewrites a name-to-fraction map by putting a replacement name in place of
 * matched substances.
 */
using System.Collections.Generic;
using System.Linq;
using ASEVLabChemistryContainer;
using ASETool;
using UnityEngine;
using NDVLab.ChemistryEngine.Interface;
namespace IxroTix
{
    [Autofac.RegisterAttribute(Singleton = false)]
    class CContainerLiquidSuction : CommonAbilityBase, IContainerLiquidSuction, ISRBindEntity
    {

        public void Create(string childPath)
        {
            if (string.IsNullOrEmpty(childPath))
            {
                Debug.LogError("CContainerLiquidSuction Error : childPath is null");
                return;
            }
            if (null == GO)
            {
                Debug.LogError("CContainerLiquidSuction Error : GO is null");
                return;
            }
            // childPath is resolved relative to GO; a missing child stops Create before any
            // component or subscription exists.
            var DaoGuanTransform = this.GO.transform.Find(childPath);
            var DaoGuanobj = DaoGuanTransform != null ? DaoGuanTransform.gameObject : null;
            if (null == DaoGuanobj)
            {
                Debug.LogError("CContainerLiquidSuction Error : DaoGuanobj is null");
                return;
            }
            LiquidHelpper = DaoGuanobj.AddComponent<VLabGeneralAbility.LiquidSuctionHelpper>();

            if (GO != null)
            {
                LiquidHelpper.SetElementGameObject(this.GO);
                LiquidHelpper.Create();
                // Without a chemistry container component on GO, the helper exists but no filter
                // is registered, so nothing here ever updates its height.
                _container = this.GO.GetComponent<IVLabChemistryContainerComponent>();
                if (_container != null)
                {
                    // The filter routes Liquid and Solution artifacts to OnLiquidChanged and names
                    // Volume, OperateTypes and MatterInfos, the three properties that handler
                    // reads.
                    _LiquidFilter = new ArtifactListEventsFilter(OnLiquidChanged
                        , new List<string> { ArtifactProperty.Liquid, ArtifactProperty.Solution }
                        , null, new List<string> { ArtifactProperty.Volume, ArtifactProperty.OperateTypes, ArtifactProperty.MatterInfos });
                    _container.RegisterArtifaceListNotifyFilter(_LiquidFilter);
                }
            }
        }



        private void OnLiquidChanged(object sender, ArtifactsEventArgs e)
        {


            var liquids = e.Datas;
            double volume = 0d;
            Dictionary<string, float> solutionContents = new Dictionary<string, float>();

            // A null or empty list leaves the height unchanged rather than dropping it to zero.
            if (null != liquids && liquids.Count > 0)
            {
                foreach (var data in liquids)
                {
                    object typesObject;
                    // Entries without OperateTypes are ignored entirely, including their volume.
                    if (data.TryGetValue(ArtifactProperty.OperateTypes, out typesObject))
                    {
                        var types = typesObject as List<string>;
                        // Entries marked deleted, mixed, transferred out or taken out no longer
                        // count; e.g. entries of 20 and 30 where the second carries TakeOut give a
                        // volume of 20.
                        if (types.Contains(ArtifactProperty.Delete)
                            || types.Contains(ArtifactProperty.Mixed)
                            || types.Contains(ArtifactProperty.TransOut)
                            || types.Contains(ArtifactProperty.TakeOut))
                        {
                            continue;
                        }

                        object volumeObject;
                        if (data.TryGetValue(ArtifactProperty.Volume, out volumeObject))
                        {
                            // The unboxing cast requires Volume to be stored as a boxed double;
                            // any other boxed numeric type throws InvalidCastException.
                            volume += (double)volumeObject;
                        }

                        object solutionObject;
                        data.TryGetValue(ArtifactProperty.MatterInfos, out solutionObject);
                        if (solutionObject != null && solutionObject is List<ChemMatterInfo>)
                        {
                            List<ChemMatterInfo> matterInfos = solutionObject as List<ChemMatterInfo>;
                            foreach (var item in matterInfos)
                            {
                                string solutionName = item.matName;
                                float percent = (float)item.volumePercent;
                                // A later entry naming the same substance overwrites the earlier
                                // percentage instead of adding to it.
                                solutionContents[solutionName] = percent;
                            }
                        }
                    }
                }

                // GetLevel maps the summed volume to a height, which the helper then applies.
                float level = (float)_container.GetLevel(volume);
                LiquidHelpper.SetHeightValue(level);
            }
        }


        public void Destroy()
        {
            if (null != _container)
            {
                // Only a registered filter is removed, so calling Destroy after an early return
                // from Create does nothing.
                if (null != _LiquidFilter) _container.UnRegisterArtifaceListNotifyFilter(_LiquidFilter);
            }
        }
        public void SetLiquidDirection(int value)
        {
            if (LiquidHelpper == null)
            {
                Debug.LogError("CContainerLiquidSuction Error : LiquidHelpper is null");
                return;
            }

            // The direction value is forwarded unchecked.
            LiquidHelpper.SetDirection(value);
        }
        #region data
        /// <summary>
        /// Set in Create only when GO carries a chemistry container component; Destroy needs it to
        /// unregister.
        /// </summary>
        private IVLabChemistryContainerComponent _container = null;
        /// <summary>
        /// 液体高度控制
        /// </summary>
        private VLabGeneralAbility.LiquidSuctionHelpper LiquidHelpper = null;

        // 移液枪的操作
        ArtifactListEventsFilter _LiquidFilter = null;

        #endregion

    }

    /// <summary>
    /// Holds one replacement rule: two or three substance names to match and the name that takes
    /// their place.
    /// </summary>
    struct SpecialDrugData
    {
        private string matchdrugname1;
        private string matchdrugname2;
        private string matchdrugname3;
        private string replacedrugname;

        public void SetData(string matchDrugStrings)
        {
            // The rule string splits on '_' and then '|'. For example, 'A_B|R' gives names A and B
            // with replacement R and no third name, while 'A_B_C|R' gives A, B, C and R. The input
            // needs at least one '_' and a '|' in its last part, otherwise the indexing throws
            // IndexOutOfRangeException.
            string[] data = matchDrugStrings.Split('_');
            string data0 = data[0];
            string data1 = data.Length > 2 ? data[1] : data[1].Split('|')[0];
            string data2 = data.Length > 2 ? data[2].Split('|')[0] : string.Empty;
            string data3 = data.Length > 2 ? data[2].Split('|')[1] : data[1].Split('|')[1];

            matchdrugname1 = data0 != null ? data0 : string.Empty;
            matchdrugname2 = data1 != null ? data1 : string.Empty;
            matchdrugname3 = data2 != null ? data2 : string.Empty;
            replacedrugname = data3 != null ? data3 : string.Empty;
        }

        public void MatchData(ref Dictionary<string, float> drugContent)
        {
            // Maps with fewer than two entries, or a rule without a replacement name, are left as
            // they are.
            if (drugContent.Count < 2 || replacedrugname.Equals(string.Empty))
                return;

            // Two-name rule: when both names are present and the replacement is absent, the
            // replacement takes the first name's fraction and both names are removed, e.g. {A:0.3,
            // B:0.7} becomes {R:0.3}.
            if (drugContent.ContainsKey(matchdrugname1) && drugContent.ContainsKey(matchdrugname2) && matchdrugname3.Equals(string.Empty)&&!drugContent.ContainsKey(replacedrugname))
            {
                drugContent[replacedrugname]= drugContent[matchdrugname1];
                drugContent.Remove(matchdrugname1);
                drugContent.Remove(matchdrugname2);
            }
            else if(drugContent.ContainsKey(matchdrugname1) && drugContent.ContainsKey(matchdrugname2) && drugContent.ContainsKey(matchdrugname3))
            {
                drugContent[replacedrugname]= drugContent[matchdrugname1];
                drugContent.Remove(matchdrugname1);
            }
        }
    }
}
