/*
 * A key and value pair, fixed at construction, naming an artifact property and the value it must
 * equal for a match.
 */
namespace ASEVLabChemistryContainer
{
    /// <summary>
    /// 过滤条件：物质属性 key 的值等于 value
    /// </summary>
    public class ParaData
    {
        public readonly string Key;
        public readonly string Value;

        public ParaData(string key, string value)
        {
            Key = key;
            Value = value;
        }
    }
}
