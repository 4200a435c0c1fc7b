/*
 * Value types that bundle chemical settings with a LitJson payload. ChemicalFlowData pairs a
 * script name and a NongDu value with extra data, and ChemicalSolidData pairs a resource path and
 * a script name with extra data.
 */
using LitJson;
using UnityEngine;

namespace IxroTix
{
    public struct ChemicalsData
    {
        private string ResID;
        private string ResURL;
        private string TypeName;
        private string ScriptName;
        private float NongDu;
        private JsonData Paras;
    }

    public struct ChemicalFlowData
    {
        /* 对应的脚本名 */
        public string ScriptName;
          
        /* 浓度 */
        public float NongDu;

        /* 自定义类型的数据 */
        public JsonData Data;

        /// <summary>
        /// When arguments are omitted, the script name defaults to "LiquidVolum", NongDu to -1 and
        /// the data to null.
        /// </summary>
        public ChemicalFlowData(string scriptName = "LiquidVolum", float nondu = -1f, JsonData data = null)
        {
            ScriptName = scriptName;
            NongDu = nondu;
            Data = data;
        }
    }

    public struct ChemicalSolidData
    {
        /* 资源路径 */
        public string ResURL;
        /* 对应的脚本名 */
        public string ScriptName;
        /* 自定义类型的数据 */
        public JsonData Data;

        /// <summary>
        /// Only the resource path is required; the script name defaults to "NoScript" and the data
        /// to null.
        /// </summary>
        public ChemicalSolidData(string resURL, string scriptName = "NoScript", JsonData data = null)
        {
            ResURL = resURL;
            ScriptName = scriptName;
            Data = data;
        }

    }

}
