/*
 * A single chemical name and its volume fraction within a substance.
 */
namespace NDVLab.ChemistryEngine.Interface
{
    /// <summary>
    /// 物质中的一种化学品及其体积分数
    /// </summary>
    public class ChemMatterInfo
    {
        public string matName;
        public double volumePercent;
    }
}
