/*
 * Turns chemical amounts into visual settings for liquid, gas, powder and solid components. A
 * database opened on first use supplies records for each chemical. For liquids, each record is a
 * set of JSON snapshots keyed by concentration, or by pH for chemicals in SpecialPHLiquidList.
 * GetData picks or interpolates one snapshot per chemical, and GetDataAverage blends them into the
 * single JSON object handed to the liquid component. Gas colours and powder records go to their
 * components directly. Calls on one instance share its stored pH, water flag and averaging
 * accumulators, and SetLiquidPhValue must run before SetLiquidContent for the pH lookup to use
 * anything but 0.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LitJson;
using UnityEngine;
using NDVLab;
using NDVLab.LabFramework;
using ASETool;
using IxroTix;
using System.Linq;

public class YaoPinHelper
{
    private List<int> containerTypeList = null;
    /// <summary>
    /// Set by SetLiquidContent when it strips H2O from a multi-entry content map. It is reset at
    /// the start of every call and read only to decide whether to fall back to plain water data.
    /// </summary>
    private bool isH2O = false;
    /// <summary>
    /// pH used as the lookup key for chemicals in SpecialPHLiquidList. It defaults to 0 and changes
    /// only through SetLiquidPhValue, which keeps it within 0 to 14.
    /// </summary>
    private float LiquidPhValue = 0;
    /// <summary>
    /// Running sums used by GetDataAverage while averaging colour and vector fields. They are reset
    /// per key there and carry no meaning between calls.
    /// </summary>
    private float r = 0;
    private float g = 0;
    private float b = 0;
    private float a = 0;
    private float x = 0;
    private float y = 0;
    private float z = 0;
    private ChemicalsDataBase chemicalsDat = null;

    /// <summary>
    /// Chemicals whose liquid appearance is looked up by the current pH rather than by their own
    /// amount; PHJudge checks membership here.
    /// </summary>
    public readonly List<string> SpecialPHLiquidList = new List<string>() { "C20H14O4" };

    /// <summary>
    /// 支持的容器类型
    /// </summary>
    public List<int> ContainerTypeList
    {
        get
        {
            // Built on first access. It holds the container type ids that CreateLiquid and
            // CreateSmoke accept.
            if (containerTypeList == null)
            {
                containerTypeList = new List<int>() { 0, 1, 2, 10 };
            }
            return containerTypeList;
        }
    }

    /// <summary>
    /// 化学品数据
    /// </summary>
    public ChemicalsDataBase ChemicalsDB
    {
        get
        {
            if (chemicalsDat == null)
            {
                // Opened only when first needed, from Chemicals.db under the streaming assets
                // folder, and reused for every later lookup by this instance.
                chemicalsDat = new ChemicalsDataBase(Path.Combine(Application.streamingAssetsPath, "DataBase/Chemicals.db"));
            }
            return chemicalsDat;
        }
    }

    #region --- 私有方法 ---
    /// <summary>
    /// Returns the snapshot stored at exactly the requested concentration, otherwise one blended
    /// from the nearest entries below and above it. Example: entries at 0.1, 0.5 and 1.0 with
    /// nongDu 0.3 give prevOne 0.1 and nextOne 0.5, which GetDataLerp blends halfway. A null or
    /// empty list logs an error and returns null.
    /// </summary>
    private JsonData GetData(ChemicalFlowData[] list, float nongDu)
    {
        if (list == null || list.Length == 0)
        {
            Debug.LogError("CChemicalsCtrlAction error : chemicalsName is error no data");
            return null;
        }

        // int.MaxValue marks that no candidate has been found yet on that side. The checks after
        // the loop rely on it staying unchanged when no entry lies below or above the request.
        float prevNumberDifference = int.MaxValue;
        float nextNumberDifference = int.MaxValue;
        ChemicalFlowData prevOne = new ChemicalFlowData();
        ChemicalFlowData nextOne = new ChemicalFlowData();
        //遍历list，找前后两个浓度
        for (int i = 0; i < list.Length; i++)
        {
            if (list[i].NongDu == nongDu)
            {
                return list[i].Data;
            }

            //大于此节点浓度
            if (nongDu > list[i].NongDu && Math.Abs(list[i].NongDu - nongDu) < prevNumberDifference)
            {
                // Strict comparisons keep an exact match out of both sides, since such a match has
                // already returned.
                prevNumberDifference = Math.Abs(list[i].NongDu - nongDu);
                prevOne = list[i];
            }
            //小于此节点浓度
            if (nongDu < list[i].NongDu && Math.Abs(list[i].NongDu - nongDu) < nextNumberDifference)
            {
                nextNumberDifference = Math.Abs(list[i].NongDu - nongDu);
                nextOne = list[i];
            }
        }
        //前节点浓度都为最小或最大值
        if (prevNumberDifference == int.MaxValue)
        {
            // No entry lies below the request, so the nearest entry above is used unchanged. With
            // 0.1 as the lowest entry, a request of 0.05 returns the 0.1 snapshot.
            return nextOne.Data;
        }
        // The mirror case: a request above the highest entry returns that highest entry's snapshot
        // as it is.
        if (nextNumberDifference == int.MaxValue)
        {
            return prevOne.Data;
        }

        //比较接近
        if (prevOne.NongDu == nextOne.NongDu)
        {
            return prevOne.Data;
        }

        //插值计算
        return GetDataLerp(prevOne, nextOne, nongDu);
    }

    /// <summary>
    /// Builds a new JSON object whose keys come from the left snapshot, each value moved toward the
    /// right snapshot by _percent. The right snapshot must carry the same keys with the same
    /// shapes. Object values matching none of the colour, Vector3 or Vector2 shapes are left out of
    /// the result.
    /// </summary>
    private JsonData GetDataLerp(ChemicalFlowData zuoData, ChemicalFlowData youData, float nongDu)
    {
        // Example: left 0.1, right 0.5 and request 0.2 give 0.1 / 0.4 = 0.25. GetData only passes
        // a request lying strictly between the two, so the divisor is non-zero and the result
        // stays between 0 and 1.
        float _percent = Math.Abs(zuoData.NongDu - nongDu) / Math.Abs(zuoData.NongDu - youData.NongDu);
        JsonData dataLerp = new JsonData();
        JsonData _leftData = zuoData.Data;
        JsonData _rightData = youData.Data;

        foreach (string key in zuoData.Data.Inst_object.Keys)
        {
            // topology and detail are copied from the left snapshot as whole values rather than
            // interpolated, as are booleans below.
            if (key == "topology" || key == "detail")
            {
                dataLerp[key] = _leftData.Inst_object[key].AsInt;
            }
            else if (_leftData.Inst_object[key].IsBoolean)
            {
                dataLerp[key] = _leftData.Inst_object[key].AsBool;
            }
            else if (_leftData.Inst_object[key].IsInt)
            {
                // Integer steps are truncated toward zero: left 10, right 20 and percent 0.25 give
                // 10 + (int)2.5 = 12.
                dataLerp[key] = _leftData.Inst_object[key].AsInt + (int)((_rightData.Inst_object[key].AsInt - _leftData.Inst_object[key].AsInt) * _percent);
            }
            else if (_leftData.Inst_object[key].IsDouble)
            {
                dataLerp[key] = _leftData.Inst_object[key].AsFloat + (_rightData.Inst_object[key].AsFloat - _leftData.Inst_object[key].AsFloat) * _percent;
            }
            else if (_leftData.Inst_object[key].IsObject)
            {
                JsonData _data = _leftData.Inst_object[key];
                //color
                if (_data.Inst_object.ContainsKey("r") && _data.Inst_object.ContainsKey("g") && _data.Inst_object.ContainsKey("b"))
                {
                    // An object with r, g and b counts as a colour. Because the checks run in this
                    // order, any remaining object holding z becomes a Vector3 before x and y are
                    // checked.
                    Color _left = (Color)JsonHelper.ToInstanDataByInfo(_leftData.Inst_object[key], typeof(Color));
                    Color _right = (Color)JsonHelper.ToInstanDataByInfo(_rightData.Inst_object[key], typeof(Color));
                    Color _lerp = Color.Lerp(_left, _right, _percent);
                    dataLerp[key] = JsonHelper.ToJsonByClass(_lerp);
                }//vector3
                else if (_data.Inst_object.ContainsKey("z"))
                {
                    Vector3 _left = (Vector3)JsonHelper.ToInstanDataByInfo(_leftData.Inst_object[key], typeof(Vector3));
                    Vector3 _right = (Vector3)JsonHelper.ToInstanDataByInfo(_rightData.Inst_object[key], typeof(Vector3));
                    Vector3 _lerp = Vector3.Lerp(_left, _right, _percent);
                    dataLerp[key] = JsonHelper.ToJsonByClass(_lerp);
                }//vector2
                else if (_data.Inst_object.ContainsKey("x") && _data.Inst_object.ContainsKey("y"))
                {
                    Vector2 _left = (Vector2)JsonHelper.ToInstanDataByInfo(_leftData.Inst_object[key], typeof(Vector2));
                    Vector2 _right = (Vector2)JsonHelper.ToInstanDataByInfo(_rightData.Inst_object[key], typeof(Vector2));
                    Vector2 _lerp = Vector2.Lerp(_left, _right, _percent);
                    dataLerp[key] = JsonHelper.ToJsonByClass(_lerp);
                }
            }
        }
        return dataLerp;
    }

    /// <summary>
    /// Averages the snapshots key by key, using the keys of the first snapshot, and returns null
    /// for an empty list. The shape is tested on each snapshot's own value, and the division
    /// happens in the branch taken for the last snapshot, so all snapshots are expected to share a
    /// shape for each key.
    /// </summary>
    private JsonData GetDataAverage(List<JsonData> list)
    {
        if (list.Count == 0)
        {
            return null;
        }

        JsonData _data = new JsonData();

        foreach (string key in list[0].Inst_object.Keys)
        {
            // Zeroing the shared accumulator fields for each key keeps one key's colour or vector
            // sums from carrying into the next.
            r = g = b = a = x = y = z = 0;
            for (int i = 0; i < list.Count; i++)
            {
                if (key == "topology" || key == "detail")
                {
                    // topology, detail and booleans keep the first snapshot's value; the loop
                    // rewrites that same value once per snapshot.
                    _data[key] = list[0].Inst_object[key].AsInt;
                }
                else if (list[i].Inst_object[key].IsBoolean)
                {
                    _data[key] = list[0].Inst_object[key].AsBool;
                }
                else if (list[i].Inst_object[key].IsInt)
                {
                    if (!_data.ContainsKey(key)) _data[key] = 0;
                    _data[key] = list[i].Inst_object[key].AsInt + _data[key].AsInt;
                    if (i == list.Count - 1)
                    {
                        // The integer mean uses integer division: values 3 and 4 sum to 7 and
                        // average to 3.
                        _data[key] = _data[key].AsInt / list.Count;
                    }
                }
                else if (list[i].Inst_object[key].IsDouble)
                {
                    if (!_data.ContainsKey(key)) _data[key] = 0d;

                    _data[key] = list[i].Inst_object[key].AsFloat + _data[key].AsFloat;
                    if (i == list.Count - 1)
                    {

                        // Floats are summed, then divided once at the last snapshot: 0.2 and 0.5
                        // give 0.35.
                        _data[key] = (_data[key].AsFloat / list.Count);
                    }
                }
                else if (list[i].Inst_object[key].IsObject)
                {
                    JsonData _objectData = list[i].Inst_object[key];
                    //Color
                    if (_objectData.Inst_object.ContainsKey("r") && _objectData.Inst_object.ContainsKey("g") && _objectData.Inst_object.ContainsKey("b"))
                    {
                        Color _color = (Color)JsonHelper.ToInstanDataByInfo(list[i].Inst_object[key], typeof(Color));
                        r += _color.r;
                        g += _color.g;
                        b += _color.b;
                        a += _color.a;
                        if (i == list.Count - 1)
                        {
                            // Each colour channel, alpha included, is averaged separately: red
                            // values 1 and 0 over two snapshots give 0.5.
                            r /= list.Count;
                            g /= list.Count;
                            b /= list.Count;
                            a /= list.Count;

                            _data[key] = JsonHelper.ToJsonByClass(new Color(r, g, b, a));
                            r = g = b = a = 0;
                        }
                    }//vector3
                    else if (_objectData.Inst_object.ContainsKey("z"))
                    {
                        var _vector3 = (Vector3)JsonHelper.ToInstanDataByInfo(list[i].Inst_object[key], typeof(Vector3));
                        x += _vector3.x;
                        y += _vector3.y;
                        z += _vector3.z;
                        if (i == list.Count - 1)
                        {
                            x /= list.Count;
                            y /= list.Count;
                            z /= list.Count;

                            _data[key] = JsonHelper.ToJsonByClass(new Vector3(x, y, z));
                            x = y = z = 0;
                        }
                    }//vector2
                    else if (_objectData.Inst_object.ContainsKey("x") && _objectData.Inst_object.ContainsKey("y"))
                    {
                        var _vector2 = (Vector2)JsonHelper.ToInstanDataByInfo(list[i].Inst_object[key], typeof(Vector2));
                        x += _vector2.x;
                        y += _vector2.y;
                        if (i == list.Count - 1)
                        {
                            x /= list.Count;
                            y /= list.Count;

                            _data[key] = JsonHelper.ToJsonByClass(new Vector2(x, y));
                            x = y = 0;
                        }
                    }
                }

            }
        }
        return _data;
    }
    #endregion

    #region --- 液体 ---
    //创建液体组件
    public CLiquidDataAdaptation CreateLiquid(GameObject RootGo, string goPath, int containerType)
    {
        // An unsupported container type is logged and rejected with an exception before any
        // component is built.
        if (!ContainerTypeList.Contains(containerType))
        {
            Debug.LogError("CChemicalsCtrlAction error : containerType is error");
            throw new InvalidDataException($"containerType {containerType} not support");
        }

        CLiquidDataAdaptation _Liquid = new CLiquidDataAdaptation(RootGo, goPath);
        // Init receives the container type before the level is touched, and a new liquid starts
        // empty at level 0.
        _Liquid.Init(containerType);
        _Liquid.SetLiquidLevel(0);
        return _Liquid;
    }

    //设置液体液位
    public void SetLiquidLevel(CLiquidDataAdaptation _Liquid, float level)
    {
        // A negative level throws before the null check, so it is rejected even when the component
        // is missing.
        if (level < 0) throw new InvalidDataException($"level {level} less than 0");

        if (_Liquid != null)
        {
            _Liquid.SetLiquidLevel(level);
        }
        else
        {
            throw new InvalidDataException("Liquid not init corrrectly");
        }
    }

    //设置液体内容物
    public void SetLiquidContent(CLiquidDataAdaptation _Liquid, Dictionary<string, float> content)
    {

        // Each chemical's snapshot is looked up by its amount, or by the stored pH for special
        // chemicals, and the snapshots are averaged into one appearance. Entries are removed from
        // the caller's dictionary itself, so the caller afterwards sees H2O and near-zero CaCO3
        // gone.
        if (_Liquid != null)
        {
            List<JsonData> dataList = new List<JsonData>();
            //特例：dict中存在着水 1e-20 可以使水滴消散
            isH2O = false;
            // H2O is stripped only when other chemicals are present, so water alone is looked up
            // like any other chemical. Example: {H2O: 1, NaCl: 0.2} leaves only NaCl and sets
            // isH2O.
            if (content.Count > 1)
            {
                if (content.ContainsKey("H2O"))
                {
                    content.Remove("H2O");
                    isH2O = true;
                }
                // A CaCO3 amount below 1e-20 is dropped only in this multi-entry case as well.
                if (content.ContainsKey("CaCO3") && content["CaCO3"] < 1e-20)
                {//特例，按上面说的删了水，再删沉淀物...
                    content.Remove("CaCO3");
                }
            }
            //处理字典里
            foreach (var item in content)
            {
                bool isPH = PHJudge(item.Key);
                ChemicalFlowData[] chemicalDataList = null;
                // Special chemicals use the pH table and the value set by SetLiquidPhValue; their
                // amount in the map plays no part in the lookup.
                if (isPH)
                    chemicalDataList = ChemicalsDB.GetLiquidPHValueData(item.Key); //item.Key是键 item.Value是值
                else
                    chemicalDataList = ChemicalsDB.GetLiquidData(item.Key);
                // A chemical with no liquid record is skipped rather than failing the call.
                if (chemicalDataList == null)
                {
                    continue;
                }
                JsonData data = null;
                if (isPH)
                    data = GetData(chemicalDataList, LiquidPhValue);
                else
                    data = GetData(chemicalDataList, content[item.Key]);
                if (data != null)
                {
                    dataList.Add(data);
                }
            }

            //取平均值，应用于液面
            JsonData _averageData = GetDataAverage(dataList);
            if (_averageData != null)
            {
                _Liquid.LiquidAdaptation(_averageData);
            }
            else
            {
                // No remaining chemical produced a snapshot, but water was stripped, so the water
                // record at concentration 1 is applied. With no water record, or when no water was
                // present, the liquid keeps its previous appearance.
                if (isH2O)
                {
                    var waterDataList = ChemicalsDB.GetLiquidData("H2O");
                    if (waterDataList == null)
                        return;
                    JsonData data = GetData(waterDataList, 1);
                    _Liquid.LiquidAdaptation(data);
                }
            }
        }
        else
        {
            throw new InvalidDataException("Liquid not init corrrectly");
        }
    }

    //判断是否为特例
    bool PHJudge(string liquidName)
    {
        if (SpecialPHLiquidList.Contains(liquidName))
        {
            return true;
        }
        return false;
    }
    #endregion

    #region --- 气体 ---
    public CChemicalsGas CreateSmoke(GameObject RootGo, string goPath, int containerType)
    {

        // The container type is only validated here; it is not passed on to the gas component.
        if (!ContainerTypeList.Contains(containerType))
        {
            Debug.LogError("CChemicalsCtrlAction error : containerType is error");
            throw new InvalidDataException($"containerType {containerType} not support");
        }

        return new CChemicalsGas(RootGo, goPath);
    }


    //设置气体   
    public void SetSmokeContent(CChemicalsGas _Smoke, Dictionary<string, float> content)
    {
        // Collects one colour and one amount for each chemical whose first smoke record has a
        // Color field, in matching order. Both arrays are handed to the gas component even when
        // they are empty.
        if (_Smoke != null)
        {
            List<Color> _colorList = new List<Color>();
            List<float> _numberList = new List<float>();
            foreach (var item in content)
            {
                ChemicalFlowData[] _dataList = ChemicalsDB.GetSmokeData(item.Key);

                if (_dataList == null)
                {
                    continue;
                }
                //特效预制体
                if (!_Smoke.IsMaterialSet() && _dataList.Length != 0 && _dataList[0].Data != null && _dataList[0].Data.ContainsKey("MatPath"))
                {
                    // The material comes from the first chemical whose record has MatPath. It is
                    // set only while the component has none, so later chemicals never replace it.
                    _Smoke.SetContent(_dataList[0].Data["MatPath"].AsString);
                }
                //颜色
                if (_dataList.Length != 0 && _dataList[0].Data != null && _dataList[0].Data.ContainsKey("Color"))
                {
                    Color _color = new Color();
                    // The Color field holds JSON text, which is parsed again before its r, g, b
                    // and a values are read.
                    JsonData _colorJson = JsonMapper.ToObject(_dataList[0].Data["Color"].AsString);
                    _color.a = _colorJson["a"].AsFloat;
                    _color.r = _colorJson["r"].AsFloat;
                    _color.g = _colorJson["g"].AsFloat;
                    _color.b = _colorJson["b"].AsFloat;

                    _colorList.Add(_color);
                    _numberList.Add(item.Value);
                }
            }
            _Smoke.SetContent(_colorList.ToArray(), _numberList.ToArray());
        }
        else
        {
            throw new InvalidDataException("Smoke not init correctly");
        }
    }
    #endregion

    #region --- 粉末 ---
    //创建粉末组件
    public CChemicalsPowder CreateFlowSolid(GameObject RootGo, string goPath)
    {
        return new CChemicalsPowder(RootGo, goPath);
    }
    public CChemicalsPowderHeap CreatePowderHeap(GameObject RootGo, string goPath)
    {
        return new CChemicalsPowderHeap(RootGo, goPath);
    }
    //设置粉末粉料
    public void SetFlowSolidLevel(CChemicalsPowder _Powder, float level)
    {
        if (level < 0) throw new InvalidDataException($"level {level} less than 0");
        if (_Powder != null)
        {
            _Powder.SetLevel(level);
        }
        else
        {
            throw new InvalidDataException("Powder not init correctly");
        }
    }
    //设置粉末内容物
    public void SetFlowSolidContent(CChemicalsPowder _Powder, Dictionary<string, float> content)
    {
        // More than three chemicals are rejected, and this happens before the null check on the
        // powder.
        if (content.Count > 3)
        {
            throw new InvalidCastException("Only 1 content is support now");
        }

        if (_Powder != null)
        {
            // When the chemical set is unchanged (same keys, amounts ignored), no records are
            // looked up again; only the stored content is replaced and the ratios refreshed. A
            // null LastContent, as on the first call, always counts as changed.
            if (!CompareKey(_Powder.LastContent, content))
            {
                JsonData[] _dataArr = new JsonData[content.Count];
                float[] _optionalArr = new float[content.Count];
                int index = 0;
                foreach (var item in content)
                {
                    string key = item.Key;
                    var dataList = ChemicalsDB.GetFlowSolidData(key);
                    if (dataList == null || dataList.Length == 0)
                    {
                        throw new InvalidDataException($"No data found for chemicals name {key}");
                    }
                    if (dataList[0].Data.ContainsKey("MatPath"))
                    {
                        _dataArr[index] = dataList[0].Data;
                        // Amounts below 0.00001, including zero and negatives, are raised to
                        // 0.00001, so each chemical keeps a non-zero share: 0 becomes 0.00001.
                        _optionalArr[index++] = item.Value < 0.00001f ? 0.00001f : item.Value;
                    }
                    else
                    {
                        throw new InvalidDataException($"No data found for chemicals name {key}");
                    }
                }
                // Records and amounts line up by index, following the dictionary's enumeration
                // order.
                _Powder.SetContent(_dataArr, _optionalArr);
                _Powder.LastContent = content;
            }
            else
            {
                _Powder.LastContent = content;
                // In this branch the new amounts reach the powder only through LastContent, since
                // no arrays are passed.
                _Powder.UpdateContentRatios();
            }
        }
        else
        {
            throw new InvalidDataException("FlowSolid not init correctly");
        }
    }
    //设置粉末堆内容物
    public void SetPowderHeapContent(CChemicalsPowderHeap _Powder, Dictionary<string, float> content)
    {
        if (_Powder != null)
        {
            // Same flow as SetFlowSolidContent but without the three-chemical limit, and each
            // record must carry TexturePath instead of MatPath.
            if (!CompareKey(_Powder.LastContent, content))
            {
                JsonData[] _dataArr = new JsonData[content.Count];
                float[] _optionalArr = new float[content.Count];
                int index = 0;
                foreach (var item in content)
                {
                    string key = item.Key;
                    var dataList = ChemicalsDB.GetFlowSolidData(key);
                    if (dataList == null || dataList.Length == 0)
                    {
                        throw new InvalidDataException($"No data found for chemicals name {key}");
                    }
                    if (dataList[0].Data.ContainsKey("TexturePath"))
                    {
                        _dataArr[index] = dataList[0].Data;
                        _optionalArr[index] = item.Value < 0.00001f ? 0.00001f : item.Value;
                        index++;
                    }
                    else
                    {
                        throw new InvalidDataException($"No data found for chemicals name {key}");
                    }
                }
                _Powder.SetContent(_dataArr, _optionalArr);
                _Powder.LastContent = content;
            }        
            else        
            {        
                _Powder.LastContent = content;
                _Powder.UpdateContentRatios();
            }
        }
        else
        {
            throw new InvalidDataException("FlowSolid not init correctly");
        }
    }
    //设置液体PH值
    public bool SetLiquidPhValue(float phValue)
    {
        // Bounds 0 and 14 are accepted. Out-of-range values return false and leave the stored pH
        // as it was; the stored value affects only later SetLiquidContent calls.
        if (phValue < 0 || phValue > 14)
        {
            return false;
        }
        LiquidPhValue = phValue;
        return true;
    }
    //判断字典的键是否相同
    bool CompareKey(Dictionary<string, float> left, Dictionary<string, float> right)
    {
        // Only keys are compared. With equal counts, finding every key of left in right means the
        // sets match, so {A: 1, B: 2} and {B: 5, A: 0} compare equal.
        bool isequal = false;
        //两个字典的键对象相同，且长度相同
        if (left != null && right != null && left.Count == right.Count)
        {
            foreach (var item in left.Keys)
            {
                if (!right.ContainsKey(item))
                {
                    //只要有一个键对不上，字典就不同
                    return isequal;
                }
            }
            return true;
        }
        else
        {
            return isequal;
        }
    }

    #endregion

    #region --- 固体 ---
    
    public CChemicalsSolid CreateSolid(GameObject RootGo, string parentPath, string SolidChemicalName, string name)
    {
        // Only the first solid record is used, and its ResURL is passed to the new component.
        ChemicalSolidData[] dataList = ChemicalsDB.GetSolidData(SolidChemicalName);
        if (dataList == null || dataList.Length == 0)
        {
            throw new InvalidDataException($"No data found for solidName {SolidChemicalName}");
        }

        return new CChemicalsSolid(RootGo, parentPath, dataList[0].ResURL);
    }

    public string GetSolidFullPath(CChemicalsSolid solid)
    {
        // A null solid gives an empty string rather than an exception.
        if (solid != null)
        {
            return solid.GetFullPath();
        }
        return string.Empty;
    }
    #endregion

}
