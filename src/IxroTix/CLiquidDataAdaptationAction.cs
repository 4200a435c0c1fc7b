/*
 * Applies database appearances to liquids and smoke under the bound object, one adapter per child
 * path. Each adapter is created on first use for its path and reused afterwards. Every call
 * replaces the content with a single chemical at the given concentration.
 */
using System.Collections.Generic;
using ASETool;

namespace IxroTix
{
    /// <summary>
    /// 液体 / 烟雾数据适配：按化学品名与浓度，把数据库中的外观用到子物体的液体或烟雾上（每个路径一个）
    /// </summary>
    [Autofac.Register(Singleton = false)]
    class CLiquidDataAdaptationAction : CommonAbilityBase, ILiquidDataAdaptationAction
    {
        private readonly YaoPinHelper _helper = new YaoPinHelper();
        private readonly Dictionary<string, CLiquidDataAdaptation> _liquids = new Dictionary<string, CLiquidDataAdaptation>();
        private readonly Dictionary<string, CChemicalsGas> _smokes = new Dictionary<string, CChemicalsGas>();

        public void LiquidAdaptation(string liquidpath, string chemicalsName, float nongDu)
        {
            CLiquidDataAdaptation liquid;
            if (!_liquids.TryGetValue(liquidpath, out liquid))
            {
                // Init runs only when the adapter is first created, not on later calls for the
                // same path.
                liquid = new CLiquidDataAdaptation(GO, liquidpath);
                liquid.Init();
                _liquids[liquidpath] = liquid;
            }
            // 单一化学品：取该浓度的数据（相等取之，否则在前后两个浓度间插值，超出两端取最近一端）
            _helper.SetLiquidContent(liquid, new Dictionary<string, float> { { chemicalsName, nongDu } });
        }

        public void SmokeAdaptation(string smokePath, string chemicalsName, float nongDu)
        {
            CChemicalsGas smoke;
            if (!_smokes.TryGetValue(smokePath, out smoke))
            {
                smoke = new CChemicalsGas(GO, smokePath);
                _smokes[smokePath] = smoke;
            }
            _helper.SetSmokeContent(smoke, new Dictionary<string, float> { { chemicalsName, nongDu } });
            // The smoke is shown at full level for any positive concentration and hidden at zero
            // or below.
            smoke.SetLevel(nongDu > 0 ? 1f : 0f);
        }
    }
}
