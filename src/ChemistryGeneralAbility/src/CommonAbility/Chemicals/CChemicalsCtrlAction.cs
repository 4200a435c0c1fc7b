/*
 * Creates and drives the liquid, smoke, powder and solid chemical objects under the ability's game
 * object, and hands out each one's integer ID for later calls. Liquid content is built by reading
 * concentration-keyed flow data per chemical from the database, choosing or interpolating a row
 * for the requested concentration, and averaging the rows of all chemicals into one JsonData
 * passed to the liquid adapter. Liquids and smoke share a level: setting a liquid level pushes it
 * to the first gas, and setting smoke content pulls the first liquid's level. Liquid and gas
 * registries belong to each instance, while powder and solid caches are static and shared by every
 * instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AgentSystem;
using ASETool;
using UnityEngine;
using NDVLab.LabFramework;
using LitJson;

namespace IxroTix
{
    [Autofac.Register(Singleton = false)]
    class CChemicalsCtrlAction : CommonAbilityBase, IChemicalsCtrl
    {
        //各个需求的列表
        private Dictionary<int, CLiquidDataAdaptation> LiqList = new Dictionary<int, CLiquidDataAdaptation>();
        /// <summary>
        /// Filled on first read of ContainerTypeList with the container types CreateLiquid accepts:
        /// 0, 1, 2 and 10.
        /// </summary>
        private List<int> containerTypeList = null;
        //液体平均计数临时数据
        private float r = 0;
        /// <summary>
        /// Together with r above, these are running sums used only by GetDataAverage; each branch
        /// zeroes the fields it used after a key's last entry, so the next key starts from zero.
        /// </summary>
        private float g = 0;
        private float b = 0;
        private float a = 0;
        private float x = 0;
        private float y = 0;
        private float z = 0;

        //气体数据
        Dictionary<int, CChemicalsGas> _GasComponents = new Dictionary<int, CChemicalsGas>();
        //粉末数据
        static Dictionary<int, CChemicalsPowder> ChemicalsPowderCache = new Dictionary<int, CChemicalsPowder>();
        //固体数据
        static Dictionary<int, CChemicalsSolid> ChemicalsSolidCache = new Dictionary<int, CChemicalsSolid>();

        /// <summary>
        /// Created on first access through ChemicalsDB; each instance opens its own database
        /// object.
        /// </summary>
        private ChemicalsDataBase chemicalsDat;
        public List<int> ContainerTypeList
        {
            get
            {
                if (containerTypeList == null)
                {
                    containerTypeList = new List<int>()
                    {
                        0, 1, 2,10
                    };
                }
                return containerTypeList;
            }
        }

        public ChemicalsDataBase ChemicalsDB
        {
            get
            {
                if (chemicalsDat == null)
                {
                    // The database is read from DataBase/Chemicals.db under Unity's streaming
                    // assets folder.
                    chemicalsDat = new ChemicalsDataBase(Path.Combine(Application.streamingAssetsPath, "DataBase/Chemicals.db"));
                }
                return chemicalsDat;
            }
        }

        #region 浓度数值估算相关内部数据操作
        //需要在可以请求的浓度列表中找到最合适的数据给返回
        private JsonData GetData(ChemicalFlowData[] list, float nongDu)
        {
            // An empty row list logs and returns null, and SetLiquidContent then leaves that
            // chemical out of the average.
            if (list.Length == 0)
            {
                Debug.LogError("CChemicalsCtrlAction error : chemicalsName is error no data");
                return null;
            }
            // int.MaxValue acts as a "no neighbour found" marker for the distance below (zuo) and
            // above (you); the checks after the loop compare against it.
            float zuoCha = int.MaxValue;
            float youCha = int.MaxValue;
            //离的最近的两个浓度的数据
            ChemicalFlowData zuoData = new ChemicalFlowData();
            ChemicalFlowData youData = new ChemicalFlowData();
            // Example: rows at 0.1, 0.5 and 0.9 with nongDu 0.3 leave zuo at 0.1 and you at 0.5,
            // both 0.2 away, so the result is interpolated; nongDu 0.5 returns that row at once.
            for (int i = 0; i < list.Length; i++)
            {
                //如果匹配到数据，直接返回
                if (list[i].NongDu == nongDu)
                {
                    return list[i].Data;
                }
                //计算左边的
                if (nongDu > list[i].NongDu && Math.Abs(list[i].NongDu - nongDu) < zuoCha)
                {
                    zuoCha = Math.Abs(list[i].NongDu - nongDu);
                    zuoData = list[i];
                }
                //计算右边的
                if (nongDu < list[i].NongDu && Math.Abs(list[i].NongDu - nongDu) < youCha)
                {
                    youCha = Math.Abs(list[i].NongDu - nongDu);
                    youData = list[i];
                }
            }

            // With nothing below, the nearest higher row is used as is, and with nothing above the
            // nearest lower one, so nongDu 1.2 against rows up to 0.9 returns the 0.9 data.
            if (zuoCha == int.MaxValue)
            {
                return youData.Data;
            }
            else if (youCha == int.MaxValue)
            {
                return zuoData.Data;
            }
            else if (zuoData.NongDu == youData.NongDu)
            {
                return zuoData.Data;
            }
            else
            {
                return GetDataLerp(zuoData, youData, nongDu);
            }
        }

        //lerp差值插值
        private JsonData GetDataLerp(ChemicalFlowData zuoData, ChemicalFlowData youData, float nongDu)
        {
            // t is the fraction of the way from the lower to the higher concentration: rows 0.1
            // and 0.5 with nongDu 0.2 give t = 0.1 / 0.4 = 0.25.
            float t = Math.Abs(zuoData.NongDu - nongDu) / Math.Abs(zuoData.NongDu - youData.NongDu);
            JsonData result = new JsonData();
            JsonData left = zuoData.Data;
            JsonData right = youData.Data;
            // Keys come from the lower row only, and the higher row is indexed with the same keys,
            // so both rows need matching keys.
            foreach (var key in zuoData.Data.Keys)
            {
                //这两个float会被解析成int
                if (key == "topology" || key == "detail")
                {
                    // topology and detail are copied from the lower row as ints and are never
                    // blended.
                    result[key] = left[key].AsInt;
                    continue;
                }
                else if (left[key].IsBoolean)
                {
                    result[key] = left[key].AsBool;
                    continue;
                }
                else if (left[key].IsInt)
                {
                    // Ints blend with truncation: 10 and 15 at t 0.5 give 10 + (int)2.5 = 12.
                    result[key] = left[key].AsInt + ((int)((right[key].AsInt - left[key].AsInt) * t));
                    continue;
                }
                else if (left[key].IsDouble)
                {
                    result[key] = left[key].AsFloat + (right[key].AsFloat - left[key].AsFloat) * t;
                    continue;
                }
                else if (left[key].IsObject)
                {
                    // Objects are typed by their fields: r, g and b mean a Color, then any z means
                    // a Vector3, then x and y mean a Vector2; the colour test runs first, and
                    // objects matching none of these are left out of the result.
                    JsonData obj = left[key];
                    if (obj.ContainsKey("r") && obj.ContainsKey("g") && obj.ContainsKey("b"))
                    {
                        //颜色
                        Color l = (Color)JsonHelper.ToInstanDataByInfo(left[key], typeof(Color));
                        Color r = (Color)JsonHelper.ToInstanDataByInfo(right[key], typeof(Color));
                        Color lerpC = Color.Lerp(l, r, t);
                        JsonData lerpData = JsonHelper.ToJsonByClass<Color>(lerpC);
                        result[key] = lerpData;
                        continue;
                    }
                    else if (obj.ContainsKey("z"))
                    {
                        //三位坐标
                        Vector3 l = (Vector3)JsonHelper.ToInstanDataByInfo(left[key], typeof(Vector3));
                        Vector3 r = (Vector3)JsonHelper.ToInstanDataByInfo(right[key], typeof(Vector3));
                        Vector3 lerpV3 = Vector3.Lerp(l, r, t);
                        JsonData lerpV3Data = JsonHelper.ToJsonByClass<Vector3>(lerpV3);
                        result[key] = lerpV3Data;
                        continue;
                    }
                    else if (obj.ContainsKey("x") && obj.ContainsKey("y"))
                    {
                        //平面坐标
                        Vector2 l = (Vector2)JsonHelper.ToInstanDataByInfo(left[key], typeof(Vector2));
                        Vector2 r = (Vector2)JsonHelper.ToInstanDataByInfo(right[key], typeof(Vector2));
                        Vector2 lerpV2 = Vector2.Lerp(l, r, t);
                        JsonData lerpV2Data = JsonHelper.ToJsonByClass<Vector2>(lerpV2);
                        result[key] = lerpV2Data;
                        continue;
                    }
                }
            }
            return result;
        }

        //多组数据mix进去的时候数据平均值计算
        private JsonData GetDataAverage(List<JsonData> list)
        {
            // An empty list logs and returns null, which makes SetLiquidContent skip updating the
            // liquid.
            if (list.Count == 0)
            {
                Debug.LogError("CChemicalsCtrlAction error : list count is 0");
                return null;
            }
            JsonData result = new JsonData();
            // Keys are taken from the first entry and read from every other entry, and the value
            // type is re-checked per entry; the result for a key is written only when the last
            // entry is reached.
            foreach (var key in list[0].Keys)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    //这两个float会被解析成int
                    if (key == "topology" || key == "detail")
                    {
                        // topology, detail and booleans always keep the first entry's value.
                        result[key] = list[0][key].AsInt;
                    }
                    else if (list[i][key].IsBoolean)
                    {
                        result[key] = list[0][key].AsBool;
                    }
                    else if (list[i][key].IsInt)
                    {
                        // Ints are summed and integer-divided at the last entry: 10, 11, 12 give
                        // 33 / 3 = 11, while 10, 11 give 21 / 2 = 10.
                        if (!result.ContainsKey(key)) result[key] = 0;
                        result[key] = list[i][key].AsInt + result[key].AsInt;
                        if (i == list.Count - 1)
                        {
                            result[key] = result[key].AsInt / list.Count;
                        }
                    }
                    else if (list[i][key].IsDouble)
                    {
                        // Floats are summed starting from 0f and divided by the count at the last
                        // entry, so 0.2 and 0.4 give 0.3.
                        if (!result.ContainsKey(key)) result[key] = 0f;
                        result[key] = list[i][key].AsFloat + result[key].AsFloat;
                        if (i == list.Count - 1)
                        {
                            result[key] = result[key].AsFloat / list.Count;
                        }
                    }
                    else if (list[i][key].IsObject)
                    {
                        JsonData obj = list[i][key];
                        if (obj.ContainsKey("r") && obj.ContainsKey("g") && obj.ContainsKey("b"))
                        {
                            //颜色
                            Color c = (Color)JsonHelper.ToInstanDataByInfo(list[i][key], typeof(Color));
                            // Colour channels, alpha included, accumulate in the instance fields
                            // and are averaged into a new Color once the last entry is added.
                            r += c.r;
                            g += c.g;
                            b += c.b;
                            a += c.a;
                            if (i == list.Count - 1)
                            {
                                r = r / list.Count;
                                g = g / list.Count;
                                b = b / list.Count;
                                a = a / list.Count;
                                JsonData avrData = JsonHelper.ToJsonByClass<Color>(new Color(r, g, b, a));
                                result[key] = avrData;
                                this.r = this.g = this.b = this.a = 0;
                            }
                        }
                        else if (obj.ContainsKey("z"))
                        {
                            //三位坐标
                            Vector3 v3 = (Vector3)JsonHelper.ToInstanDataByInfo(list[i][key], typeof(Vector3));
                            // Vector3 sums use the same x, y and z fields as the Vector2 branch,
                            // which works because each key's sums are cleared before the next key.
                            x += v3.x;
                            y += v3.y;
                            z += v3.z;
                            if (i == list.Count - 1)
                            {
                                x = x / list.Count;
                                y = y / list.Count;
                                z = z / list.Count;
                                JsonData avrValData = JsonHelper.ToJsonByClass<Vector3>(new Vector3(x, y, z));
                                result[key] = avrValData;
                                this.x = this.y = this.z = 0;
                            }
                        }
                        else if (obj.ContainsKey("x") && obj.ContainsKey("y"))
                        {
                            //平面坐标
                            Vector2 v2 = (Vector2)JsonHelper.ToInstanDataByInfo(list[i][key], typeof(Vector2));
                            x += v2.x;
                            y += v2.y;
                            if (i == list.Count - 1)
                            {
                                x = x / list.Count;
                                y = y / list.Count;
                                JsonData avrValData = JsonHelper.ToJsonByClass<Vector2>(new Vector2(x, y));
                                result[key] = avrValData;
                                this.x = this.y = 0;
                            }
                        }
                    }
                }
            }
            return result;
        }
        #endregion

        //创建液体只做了容器类
        public int CreateLiquid(string goPath, int containerType)
        {
            // Unsupported container types are logged and raise InvalidDataException before
            // anything is created.
            if (!ContainerTypeList.Contains(containerType))
            {
                Debug.LogError("CChemicalsCtrlAction error : containerType is error");
                throw new InvalidDataException(string.Format("containerType {0} not support", containerType));
            }
            CLiquidDataAdaptation script = new CLiquidDataAdaptation(base.GO, goPath);

            // An ID of int.MinValue means the adapter could not bind to goPath; that case logs and
            // returns int.MinValue instead of throwing.
            if (script != null && script.GetID() != int.MinValue)
            {
                // Dictionary.Add throws if the ID is already registered; Init runs only after the
                // adapter is stored.
                LiqList.Add(script.GetID(), script);
                script.Init(containerType);
                return script.GetID();
            }
            else
            {
                Debug.LogError("CChemicalsCtrlAction error : create is error");
                return int.MinValue;
            }
        }
        #region 液体操作
        //删除液体
        public void DestroyLiquid(int id)
        {
            // Unknown IDs are only logged here, unlike SetLiquidLevel and SetLiquidContent, which
            // throw.
            CLiquidDataAdaptation script = GetLiquidData(id);
            if (script != null)
            {
                script.Destroy();
                LiqList.Remove(id);
            }
            else
            {
                Debug.LogError("CChemicalsCtrlAction error : get liquid is null form id");
            }
        }
        //设置液位
        public void SetLiquidLevel(int id, float level)
        {
            // Negative levels are rejected before the ID is looked up.
            if (level < 0) throw new InvalidDataException(string.Format("level {0} less than 0", level));
            CLiquidDataAdaptation script = GetLiquidData(id);

            if (script != null)
            {
                script.SetLiquidLevel(level);
                // The level is read back from the liquid after setting it and copied to the first
                // gas that the dictionary enumerates; any other gases are not updated.
                if (_GasComponents.Count > 0)
                    _GasComponents.First().Value.SetLiquidLevel(script.Liquid.GetLiquidLevel());
            }
            else
            {
                Debug.LogError("CChemicalsCtrlAction error : get liquid is null form id");
                throw new InvalidDataException(string.Format("ID {0} is invalid", id));
            }
        }
        //设置液体成分的最终方法
        public void SetLiquidContent(int id, Dictionary<string, float> content)
        {
            CLiquidDataAdaptation script = GetLiquidData(id);
            if (script != null)
            {
                //平均数据列表
                List<JsonData> avrList = new List<JsonData>();
                //检查成分和浓度对应的流体数据
                foreach (var key in content.Keys)
                {
                    //检查有没有这个成分
                    ChemicalFlowData[] list = ChemicalsDB.GetLiquidData(key);
                    //得到并插值获取最终数据
                    JsonData finalData = GetData(list, content[key]);
                    // Chemicals with no database rows are skipped, so the average covers only
                    // chemicals that have data.
                    if (finalData != null)
                    {
                        //最终数据加入平均计算
                        avrList.Add(finalData);
                    }
                }
                //做平均得到最终数据
                JsonData avrFinalData = GetDataAverage(avrList);
                //传递最终数据
                if (avrFinalData != null)
                {
                    // The look and the stored content change together, and only when averaging
                    // produced data; otherwise the liquid keeps its previous state.
                    script.LiquidAdaptation(avrFinalData);
                    script.Liquid.Content = content;
                }
            }
            else
            {
                Debug.LogError("CChemicalsCtrlAction error : get liquid is null form id");
                throw new InvalidDataException(string.Format("ID {0} is invalid", id));
            }
        }
        #endregion
        #region 气体操作
        /// <summary>
        /// containerType is not read; registration follows the liquid pattern, with int.MinValue
        /// returned on failure.
        /// </summary>
        public int CreateSmoke(string goPath, int containerType)
        {
            CChemicalsGas script = new CChemicalsGas(base.GO, goPath);

            if (script != null && script.GetID() != int.MinValue)
            {
                _GasComponents.Add(script.GetID(), script);
                return script.GetID();
            }
            else
            {
                Debug.LogError("CChemicalsCtrlAction error : create is error");
                return int.MinValue;
            }
        }

        public void DestroySmoke(int id)
        {
            CChemicalsGas component;
            // TryGetValue leaves component null for an unknown ID, which the null check below
            // handles.
            _GasComponents.TryGetValue(id, out component);

            if (component != null)
            {
                component.Destroy();
                _GasComponents.Remove(id);
            }
            else
            {
                Debug.LogError("CChemicalsCtrlAction error : get liquid is null form id");
            }
        }

        public void SetSmokeContent(int id, Dictionary<string, float> content)
        {
            // More than one chemical is rejected; an empty dictionary makes Keys.First() throw
            // further down.
            if (content.Count > 1)
            {
                throw new InvalidCastException("Only 1 content is support now");
            }

            CChemicalsGas component;
            _GasComponents.TryGetValue(id, out component);

            if (component != null)
            {
                // Only the first chemical's first smoke row is used, and its concentration value
                // is ignored.
                ChemicalFlowData[] list = ChemicalsDB.GetSmokeData(content.Keys.First());
                if (list != null && list.Length != 0)
                {
                    JsonData datas = list.First().Data;
                    // Without rows or a MatPath the gas is left unchanged and nothing is reported.
                    if (datas != null && datas.ContainsKey("MatPath"))
                    {
                        component.SetContent(datas["MatPath"].AsString);
                        component.SetLevel(1f);
                        // After new content the gas is set to full level and then matched to the
                        // first liquid's current level.
                        if (LiqList.Count > 0)
                        {
                            component.SetLiquidLevel(LiqList.First().Value.Liquid.GetLiquidLevel());
                        }
                    }
                }
            }
            else
            {
                Debug.LogError("CChemicalsCtrlAction error : get smoke content is null form id");
                throw new InvalidDataException(string.Format("ID {0} not found", id));
            }
        }
        #endregion
        #region 粉末操作
        public int CreateFlowSolid(string goPath)
        {
            CChemicalsPowder cp = new CChemicalsPowder(GO, goPath);
            if(cp != null)
            {
                // The static cache means powder IDs share one table across every instance, and Add
                // throws on a repeated ID.
                ChemicalsPowderCache.Add(cp.GetID(), cp);
                return cp.GetID();
            }
            else
            {
                throw new InvalidDataException(string.Format("Fail to call abilityManager.CreateFlowSolid for path {0}", goPath));
            }
        }

        public void DestoryFlowSolid(int id)
        {
            CChemicalsPowder component = null;
            // Unknown IDs are ignored without a log or exception.
            if(ChemicalsPowderCache.TryGetValue(id,out component))
            {
                component.Destroy();
                ChemicalsPowderCache.Remove(id);
            }
        }

        public void SetFlowSolidLevel(int id, float level)
        {
            if (level < 0) throw new InvalidDataException(string.Format("level {0} less than 0", level));
            CChemicalsPowder component = null;
            if(ChemicalsPowderCache.TryGetValue(id,out component))
            {
                component.SetLevel(level);
            }
            else
            {
                throw new InvalidDataException(string.Format("ID {0} not found", id));
            }
        }

        public void SetFlowSolidContent(int id, Dictionary<string, float> content)
        {
            // Up to three chemicals are accepted.
            if (content.Count > 3)
            {
                throw new InvalidCastException("Only 1 content is support now");
            }
            CChemicalsPowder component = null;
            if(ChemicalsPowderCache.TryGetValue(id,out component))
            {
                // When the chemical names match the previous call, only the ratios change; any
                // change in names rebuilds the materials.
                if(!CompareKey(component.LastContent,content))
                {
                    //需要改变材质球
                    JsonData[] datas = new JsonData[content.Count];
                    float[] ratios = new float[content.Count];
                    int i = 0;

                    foreach(KeyValuePair<string,float> kp in content)
                    {
                        string name = kp.Key;
                        ChemicalFlowData[] list = ChemicalsDB.GetFlowSolidData(name);
                        if (list == null || list.Length == 0)
                        {
                            throw new InvalidDataException(string.Format("No data found for chemicals name {0}", name));
                        }
                        // Every chemical must have a first row with MatPath; otherwise the call
                        // throws before SetContent, leaving the powder unchanged.
                        if (list[0].Data.ContainsKey("MatPath"))//mat path is valid
                        {
                            datas[i] = list[0].Data;
                            // Ratios below 0.00001 are raised to 0.00001, so a ratio of 0 becomes
                            // 0.00001 and no chemical gets zero weight.
                            ratios[i++] = kp.Value < 0.00001f ? 0.00001f : kp.Value;
                        }
                        else
                        {
                            throw new InvalidDataException(string.Format("No data found for chemicals name {0}", name));
                        }
                    }
                    component.SetContent(datas, ratios);
                    //缓存下这一次的成分
                    component.LastContent = content;
                }
                else
                {
                    //只要换比例
                    component.LastContent = content;
                    component.UpdateContentRatios();
                }
            }
            else
            {
                throw new InvalidDataException(string.Format("ID {0} not found", id));
            }
        }

        /// <summary>
        /// True only when both dictionaries exist, have the same count and every left key is in
        /// right; values are not compared, so a null LastContent on the first call forces a full
        /// rebuild.
        /// </summary>
        private bool CompareKey(Dictionary<string,float> left,Dictionary<string,float>right)
        {
            bool ret = false;
            if (left != null && right != null && left.Count == right.Count)
            {
                foreach(var k in left.Keys)
                {
                    if (!right.ContainsKey(k)) return ret;
                }
                return true;
            }
            return ret;
        }

        #endregion
        #region 固体操作
        public int CreateSolid(string parentPath, string SolidChemicalName, string name)
        {
            // Only the first matching solid row's ResURL is used to build the object.
            ChemicalSolidData[] list = ChemicalsDB.GetSolidData(SolidChemicalName);

            if (list == null || list.Length == 0)
            {
                throw new InvalidDataException(string.Format("No data found for solidName {0}",SolidChemicalName));
            }

            CChemicalsSolid solid = new CChemicalsSolid(GO, parentPath, list[0].ResURL);
            if (solid != null)
            {
                // A null or empty name is replaced by a new GUID string.
                solid.SetName(string.IsNullOrEmpty(name) ? Guid.NewGuid().ToString() : name);
                ChemicalsSolidCache.Add(solid.GetID(), solid);
                return solid.GetID();
            }
            else
            {
                throw new InvalidDataException(string.Format("Fail to call abilityManager.CreateChemicalSolid {0},{1}", parentPath, SolidChemicalName));
            }
        }

        public string GetSolidFullPath(int solidID)
        {
            CChemicalsSolid component = null;
            // An unknown ID gives an empty string rather than an error.
            if(ChemicalsSolidCache.TryGetValue(solidID,out component))
            {
                return component.GetFullPath();
            }
            return string.Empty;
        }

        public void DestrotySolid(int solidID)
        {
            CChemicalsSolid component = null;
            // Unknown IDs are ignored without a log or exception.
            if (ChemicalsSolidCache.TryGetValue(solidID, out component))
            {
                component.Destroy();
                ChemicalsSolidCache.Remove(solidID);
            }
        }


        #endregion

        //获得液体对象
        private CLiquidDataAdaptation GetLiquidData(int id)
        {
            // Returns null for an unknown ID, and each caller chooses whether to log or throw.
            if (!LiqList.ContainsKey(id))
            {
                return null;
            }
            return LiqList[id];
        }
    }
}
