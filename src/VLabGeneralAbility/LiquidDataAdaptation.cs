/*
 * Configures a LiquidVolume on this object: the container shape, a level clamped to a settable
 * maximum, and any public LiquidVolume field named in a JSON object. Init finds or adds the
 * LiquidVolume and records whether it added it, so Destroy removes only a component it created.
 * The level is also kept locally, and GetLiquidSurfaceYPosition works from that copy.
 */
using System.Collections.Generic;
using System.Reflection;
using LitJson;
using LiquidVolumeFX;
using NDVLab.LabFramework;
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 液体外观：在同一物体上的 LiquidVolume 上设置容器形状（0 球、1 圆柱、2 立方、10 不规则）、
    /// 液位（0..最大液位；已有的 LiquidVolume 保留其液位，新加的从 0 开始）和按数据库数据设置的同名液体参数
    /// </summary>
    public class LiquidDataAdaptation : MonoBehaviour
    {
        private LiquidVolume _liquid;
        private bool _added;
        private float _level = 0;
        private float _maxLevel = 1;

        public LiquidVolume Liquid { get { return _liquid; } }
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
            _liquid = GetComponent<LiquidVolume>();
            if (_liquid == null)
            {
                _liquid = gameObject.AddComponent<LiquidVolume>();
                _added = true;
            }
            // A component that already existed keeps its level, clamped to the maximum; for
            // example, 1.4 with a maximum of 1 becomes 1.
            SetLiquidLevel(_added ? _level : _liquid.level);
        }

        public void SetContainerType(int containerType)
        {
            _liquid.topology = containerType;
        }

        /// <summary>
        /// 把数据的每个键设到 LiquidVolume 的同名参数上
        /// </summary>
        public void LiquidAdaptation(JsonData data)
        {
            foreach (string key in data.Keys)
            {
                // Keys must match public field names exactly; unknown keys and null values are
                // skipped.
                FieldInfo f = typeof(LiquidVolume).GetField(key);
                JsonData v = data[key];
                if (f == null || v == null)
                {
                    continue;
                }
                if (f.FieldType == typeof(int)) f.SetValue(_liquid, v.AsInt);
                else if (f.FieldType == typeof(float)) f.SetValue(_liquid, v.AsFloat);
                else if (f.FieldType == typeof(bool)) f.SetValue(_liquid, v.AsBool);
                else if (v.IsObject) f.SetValue(_liquid, JsonHelper.ToInstanDataByInfo(v, f.FieldType));
            }
            Data = data;
        }

        public void Destroy()
        {
            if (_added && _liquid)
            {
                Object.Destroy(_liquid);
            }
            _liquid = null;
            _added = false;
        }

        public void SetLiquidLevel(float level)
        {
            _level = Mathf.Clamp(level, 0, _maxLevel);
            // Unity's object test also skips a LiquidVolume that has already been destroyed.
            if (_liquid) _liquid.level = _level;
        }

        public float GetLiquidLevel()
        {
            return _level;
        }

        public void SetLiquidMaxLevel(float maxLevel)
        {
            _maxLevel = maxLevel;
            // Re-clamps the stored level: 0.8 becomes 0.5 when the maximum drops to 0.5, and
            // raising the maximum later does not bring back 0.8.
            SetLiquidLevel(_level);
        }

        public void SetDoubleSidedBias(float bias)
        {
            _liquid.doubleSidedBias = bias;
        }

        public void SetLiquidRippleStrength(float strength)
        {
            _liquid.turbulence1 = strength;
        }

        /// <summary>
        /// 液面的世界高度：渲染包围盒底部 + 液位 × 包围盒高度
        /// </summary>
        public float GetLiquidSurfaceYPosition()
        {
            Renderer r = GetComponent<Renderer>();
            Bounds b = r != null ? r.bounds : new Bounds(transform.position, Vector3.zero);
            // Example: bounds from y = 1 to y = 1.2 with level 0.5 give 1.1. Without a renderer
            // the bounds have no size, so the result is the object's own y.
            return b.min.y + _level * b.size.y;
        }
    }
}
