/*
 * Reads and writes chemical records in a SQLite database through SQLiteDBHelper. Flow records are
 * split by EChemicalFlowType, and solid records sit in their own table. Each getter first checks a
 * per-name cache and otherwise queries, then caches whatever came back, including null for no
 * rows. The caches are static, so they are shared by all instances whatever database path each was
 * built with. Each write runs REPLACE INTO and then drops that name's entry from the matching
 * cache, so the next read queries again. CleanData empties both tables and the caches for flow and
 * solid data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Community.CsharpSqlite.SQLiteClient;
using SQLiteQuery;
using UnityEngine;
using IxroTix;
using LitJson;
namespace IxroTix
{
public class ChemicalsDataBase:  IChemicalsDataBaseReader, IChemicalsDataBaseWriter
{
    /// <summary>
    /// The helper is built at once from the path, and every later query goes through it.
    /// </summary>
    public ChemicalsDataBase(string dbPath)
    {
        _DBPath = dbPath;
        _DBHelper = new SQLiteDBHelper(_DBPath);
    }

    #region Read
    public ChemicalFlowData[] GetLiquidData(string chemicalsName)
    {
        ChemicalFlowData[] flowDatas = null;
        // A miss is cached even when the query returns null, so a name with no rows keeps
        // returning null until a write or CleanData removes its entry. A null name throws from
        // TryGetValue.
        if (!_LiquidDataCache.TryGetValue(chemicalsName, out flowDatas))
        {
            flowDatas = ReadFlowData(chemicalsName, (int)EChemicalFlowType.Liquid);
            _LiquidDataCache.Add(chemicalsName, flowDatas);
        }
        return flowDatas;
    }
    /// <summary>
    /// Same caching scheme as GetLiquidData, but it reads TbPHValue through ReadFlowPHData and uses
    /// its own cache.
    /// </summary>
    public ChemicalFlowData[] GetLiquidPHValueData(string chemicalsName)
    {
        ChemicalFlowData[] flowDatas = null;
        if (!_LiquidPHDataCache.TryGetValue(chemicalsName, out flowDatas))
        {
            flowDatas = ReadFlowPHData(chemicalsName, (int)EChemicalFlowType.Liquid);
            _LiquidPHDataCache.Add(chemicalsName, flowDatas);
        }
        return flowDatas;
    }



    public ChemicalFlowData[] GetSmokeData(string chemicalsName)
    {
        ChemicalFlowData[] flowDatas = null;
        if (!_SmokeDataCache.TryGetValue(chemicalsName, out flowDatas))
        {
            flowDatas = ReadFlowData(chemicalsName, (int)EChemicalFlowType.Smoke);
            _SmokeDataCache.Add(chemicalsName, flowDatas);
        }
        return flowDatas;
    }
    public ChemicalFlowData[] GetFlowSolidData(string chemicalsName)
    {
        ChemicalFlowData[] flowDatas = null;
        if (!_FlowSolidCache.TryGetValue(chemicalsName, out flowDatas))
        {
            flowDatas = ReadFlowData(chemicalsName, (int)EChemicalFlowType.FlowSolid);
            _FlowSolidCache.Add(chemicalsName, flowDatas);
        }
        return flowDatas;
    }
    public ChemicalSolidData[] GetSolidData(string chemicalsName)
    {
        ChemicalSolidData[] solidDatas = null;
        if (!_SolidDataCache.TryGetValue(chemicalsName, out solidDatas))
        {
            solidDatas = ReadSolidData(chemicalsName);
            _SolidDataCache.Add(chemicalsName, solidDatas);
        }
        return solidDatas;
    }
    #endregion
    #region Private

    private ChemicalFlowData[] ReadFlowData(string chemicalsName, int flowType)
    {
        DataTable dt = null;
        // Values are bound as parameters rather than spliced into the SQL text. The name parameter
        // is declared with size 20.
        SqliteParameter[] pms = new SqliteParameter[2] { new SqliteParameter("@name", DbType.String, 20), new SqliteParameter("@ID", DbType.Int32) };
        pms[0].Value = chemicalsName;
        pms[1].Value = flowType;
        dt = _DBHelper.ExecuteDataTable("select NongDu, ScriptName, Data from TbFlow where FlowResID=@name And FlowTypeID = @ID", pms);
        // No matching rows gives null, not an empty array, and callers must check for it.
        if (dt.Rows.Count > 0)
        {
            List<ChemicalFlowData> datas = new List<ChemicalFlowData>();
            foreach (DataRow dr in dt.Rows)
            {
                ChemicalFlowData flowData = new ChemicalFlowData();
                // Columns are matched by name, so the order in the SELECT does not affect the
                // mapping.
                foreach (DataColumn dc in dt.Columns)
                {
                    if (dc.ColumnName == "ScriptName")
                    {
                        flowData.ScriptName = dr[dc].ToString();
                    }
                    else if (dc.ColumnName == "NongDu")
                    {
                        flowData.NongDu = Convert.ToSingle(dr[dc]);
                    }
                    else if (dc.ColumnName == "Data")
                    {
                        // Malformed JSON leaves Data null for that row alone, so the rest of the
                        // row and the other rows still load.
                        try
                        {
                            flowData.Data = JsonMapper.ToObject(dr[dc].ToString());
                        }
                        catch (Exception e)
                        {
                            flowData.Data = null;
                        }
                    }
                }
                datas.Add(flowData);
            }
            return datas.ToArray();
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Same mapping as ReadFlowData, but it reads the TbPHValue table, with the same
    /// null-on-no-rows result.
    /// </summary>
    private ChemicalFlowData[] ReadFlowPHData(string chemicalsName, int flowType)
    {
        DataTable dt = null;
        SqliteParameter[] pms = new SqliteParameter[2] { new SqliteParameter("@name", DbType.String, 20), new SqliteParameter("@ID", DbType.Int32) };
        pms[0].Value = chemicalsName;
        pms[1].Value = flowType;
        dt = _DBHelper.ExecuteDataTable("select NongDu, ScriptName, Data from TbPHValue where FlowResID=@name And FlowTypeID = @ID", pms);
        if (dt.Rows.Count > 0)
        {
            List<ChemicalFlowData> datas = new List<ChemicalFlowData>();
            foreach (DataRow dr in dt.Rows)
            {
                ChemicalFlowData flowData = new ChemicalFlowData();
                foreach (DataColumn dc in dt.Columns)
                {
                    if (dc.ColumnName == "ScriptName")
                    {
                        flowData.ScriptName = dr[dc].ToString();
                    }
                    else if (dc.ColumnName == "NongDu")
                    {
                        flowData.NongDu = Convert.ToSingle(dr[dc]);
                    }
                    else if (dc.ColumnName == "Data")
                    {
                        try
                        {
                            flowData.Data = JsonMapper.ToObject(dr[dc].ToString());
                        }
                        catch (Exception e)
                        {
                            flowData.Data = null;
                        }
                    }
                }
                datas.Add(flowData);
            }
            return datas.ToArray();
        }
        else
        {
            return null;
        }
    }



    /// <summary>
    /// Solid rows are keyed by ResID only, with no flow type, and map ResURL, ScriptName and Data.
    /// </summary>
    private ChemicalSolidData[] ReadSolidData(string chemicalsName)
    {
        DataTable dt = null;
        SqliteParameter[] pms = new SqliteParameter[1] { new SqliteParameter("@name", DbType.String, 20) };
        pms[0].Value = chemicalsName;
        dt = _DBHelper.ExecuteDataTable("Select ResURL, ScriptName, Data from TbSolid where ResID=@name", pms);
        if (dt.Rows.Count > 0)
        {
            List<ChemicalSolidData> datas = new List<ChemicalSolidData>();
            foreach (DataRow dr in dt.Rows)
            {
                ChemicalSolidData solidData = new ChemicalSolidData();
                foreach (DataColumn dc in dt.Columns)
                {
                    if (dc.ColumnName == "ResURL")
                    {
                        solidData.ResURL = dr[dc].ToString();
                    }
                    else if (dc.ColumnName == "ScriptName")
                    {
                        solidData.ScriptName = dr[dc].ToString();
                    }
                    else if (dc.ColumnName == "Data")
                    {
                        try
                        {
                            solidData.Data = JsonMapper.ToObject(dr[dc].ToString());
                        }
                        catch (System.Exception e)
                        {
                            solidData.Data = null;
                        }
                    }
                }
                datas.Add(solidData);
            }
            return datas.ToArray();
        }
        else
        {
            return null;
        }
    }
    #endregion
    #region Write
    /// <summary>
    /// The cache entry is removed after the write, so a cached array cannot hide the new row. The
    /// number of affected rows is only logged.
    /// </summary>
    public void WriteChemicalsLiquidData(ChemicalFlowData flowData, string ResID)
    {
        int count = WriteFlowData(flowData, ResID, (int)EChemicalFlowType.Liquid);
        _LiquidDataCache.Remove(ResID);
        UnityEngine.Debug.Log("LineAffected " + count);
    }
    public void WriteChemicalsSmokeData(ChemicalFlowData flowData, string ResID)
    {
        int count = WriteFlowData(flowData, ResID, (int)EChemicalFlowType.Smoke);
        _SmokeDataCache.Remove(ResID);
        UnityEngine.Debug.Log("LineAffected " + count);
    }
    public void WriteChemicalsFlowSolidData(ChemicalFlowData flowData, string ResID)
    {
        int count = WriteFlowData(flowData, ResID, (int)EChemicalFlowType.FlowSolid);
        _FlowSolidCache.Remove(ResID);
        UnityEngine.Debug.Log("LineAffected " + count);
    }
    public void WriteChemicalsSolidData(ChemicalSolidData solidData, string ResID)
    {
        int count = WriteSolidData(solidData, ResID);
        _SolidDataCache.Remove(ResID);
        UnityEngine.Debug.Log("LineAffected " + count);
    }
    private int WriteFlowData(ChemicalFlowData flowData, string ResID, int type)
    {
        // REPLACE INTO overwrites a row only where the table's unique constraint conflicts, and
        // otherwise inserts a new row.
        string sql = "Replace into tbFlow (FlowResID, NongDu, FlowTypeID, ScriptName, Data) values (@resId, @nongdu, @typeid, @script, @data)";
        SqliteParameter[] pms = new SqliteParameter[5] { new SqliteParameter("@resId", DbType.String), new SqliteParameter("@nongdu", DbType.Single), new SqliteParameter("@typeid", DbType.Int32), new SqliteParameter("@script", DbType.String), new SqliteParameter("@data", DbType.String) };
        pms[0].Value = ResID;
        pms[1].Value = flowData.NongDu;
        pms[2].Value = type;
        pms[3].Value = flowData.ScriptName;
        // A null Data is stored as "{}", so reading it back gives an empty JSON object rather than
        // null.
        pms[4].Value = flowData.Data == null ? "{}" : flowData.Data.ToJson();
        return _DBHelper.ExecuteNonQuery(sql, pms);
    }
    private int WriteSolidData(ChemicalSolidData solidData, string ResID)
    {
        // Same REPLACE INTO scheme as WriteFlowData, against TbSolid without a type column.
        string sql = "Replace into TbSolid (ResID, ResURL, ScriptName, Data) values (@resId, @resURL, @script, @data)";
        SqliteParameter[] pms = new SqliteParameter[4] { new SqliteParameter("@resId", DbType.String), new SqliteParameter("@resURL", DbType.String), new SqliteParameter("@script", DbType.String), new SqliteParameter("@data", DbType.String) };
        pms[0].Value = ResID;
        pms[1].Value = solidData.ResURL;
        pms[2].Value = solidData.ScriptName;
        pms[3].Value = solidData.Data == null ? "{}" : solidData.Data.ToJson();
        return _DBHelper.ExecuteNonQuery(sql, pms);
    }
    public void CleanData()
    {
        // Empties both tables. The matching caches are cleared after the SQL so that memoized
        // arrays from before the delete are not returned.
        string sql = "delete from  Tbsolid;delete from  Tbflow;";
        _DBHelper.ExecuteNonQuery(sql, null);
        _LiquidDataCache.Clear();
        _SmokeDataCache.Clear();
        _FlowSolidCache.Clear();
        _SolidDataCache.Clear();
    }
    #endregion
    private string _DBPath = string.Empty;
    private SQLiteDBHelper _DBHelper = null;
    /// <summary>
    /// Static caches are keyed by chemical name only and are not scoped to a database path or
    /// instance.
    /// </summary>
    private static Dictionary<string, ChemicalFlowData[]> _LiquidDataCache = new Dictionary<string, ChemicalFlowData[]>();
    private static Dictionary<string, ChemicalFlowData[]> _LiquidPHDataCache = new Dictionary<string, ChemicalFlowData[]>();
    private static Dictionary<string, ChemicalFlowData[]> _SmokeDataCache = new Dictionary<string, ChemicalFlowData[]>();
    private static Dictionary<string, ChemicalFlowData[]> _FlowSolidCache = new Dictionary<string, ChemicalFlowData[]>();
    private static Dictionary<string, ChemicalSolidData[]> _SolidDataCache = new Dictionary<string, ChemicalSolidData[]>();
}
}
