using System.Collections.Generic;
using LitJson;
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 液体外观：容器形状（0 球、1 圆柱、2 立方、10 不规则）、液位（0..最大液位）、按数据库数据设置的液体参数
    /// </summary>
    public class LiquidDataAdaptation : MonoBehaviour
    {
        private float _level = 0;
        private float _maxLevel = 1;

        public int Topology { get; private set; } = 1;
        public float DoubleSidedBias { get; private set; }
        public float RippleStrength { get; private set; }
        /// <summary>
        /// 最后一次设置的液体参数
        /// </summary>
        public JsonData Data { get; private set; }
        public Dictionary<string, float> Content { get; set; }

        public void Init(int containerType)
        {
            Init();
            SetContainerType(containerType);
        }

        public void Init()
        {
            Data = new JsonData();
            SetLiquidLevel(_level);
        }

        public void SetContainerType(int containerType)
        {
            Topology = containerType;
        }

        public void LiquidAdaptation(JsonData data)
        {
            foreach (string key in data.Keys)
            {
                Data[key] = data[key];
            }
        }

        public void Destroy()
        {
            Data = null;
            Content = null;
        }

        public void SetLiquidLevel(float level)
        {
            _level = Mathf.Clamp(level, 0, _maxLevel);
        }

        public float GetLiquidLevel()
        {
            return _level;
        }

        public void SetLiquidMaxLevel(float maxLevel)
        {
            _maxLevel = maxLevel;
            SetLiquidLevel(_level);
        }

        public void SetDoubleSidedBias(float bias)
        {
            DoubleSidedBias = bias;
        }

        public void SetLiquidRippleStrength(float strength)
        {
            RippleStrength = strength;
        }

        /// <summary>
        /// 液面的世界高度：渲染包围盒底部 + 液位 × 包围盒高度
        /// </summary>
        public float GetLiquidSurfaceYPosition()
        {
            Renderer r = GetComponent<Renderer>();
            Bounds b = r != null ? r.bounds : new Bounds(transform.position, Vector3.zero);
            return b.min.y + _level * b.size.y;
        }
    }
}
