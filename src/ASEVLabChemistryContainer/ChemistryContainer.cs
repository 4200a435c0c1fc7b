/*
 * Holds a lab container's string properties and its artifacts, each a property dictionary keyed by
 * artifact id, and fans artifact changes out to registered filters. Scripts feed artifacts in
 * through SetArtifact as Lua tables, and FromLua turns Lua numbers and tables into doubles and
 * lists. The stored dictionary then goes to the list filters it passes and to every
 * single-artifact filter, which applies its own type and operation test. Level queries divide a
 * volume by Capacity, and linked containers are found by ContainerID among all loaded
 * ChemistryContainer objects.
 */
using System.Collections.Generic;
using System.Linq;
using NDVLab.ChemistryEngine.Interface;
using NLua;
using UnityEngine;

namespace ASEVLabChemistryContainer
{
    /// <summary>
    /// 化学容器：保存容器属性（各部分子物体的路径等）和其中的物质（每个一个属性字典），
    /// 物质变化时通知登记的过滤器；容积 Capacity 为到瓶口的体积（液位 1）
    /// </summary>
    public class ChemistryContainer : MonoBehaviour, IVLabChemistryContainerComponent, ICombineContainerComponent
    {
        public string ContainerID = "";
        /// <summary>
        /// Volume at liquid level 1: GetLevel(30) with the default 100 gives 0.3, and by double
        /// division a Capacity of 0 yields Infinity, or NaN for volume 0.
        /// </summary>
        public double Capacity = 100;

        private readonly Dictionary<string, string> _properties = new Dictionary<string, string>();
        private readonly Dictionary<string, Dictionary<string, object>> _artifacts = new Dictionary<string, Dictionary<string, object>>();
        private readonly List<ArtifactListEventsFilter> _listFilters = new List<ArtifactListEventsFilter>();
        private readonly List<DataEventsFilter> _dataFilters = new List<DataEventsFilter>();

        public string GetContainerProperty(string key)
        {
            string value;
            // A missing key yields an empty string rather than null.
            return _properties.TryGetValue(key, out value) ? value : string.Empty;
        }

        public void SetContainerProperty(string key, string value)
        {
            _properties[key] = value;
        }

        public Dictionary<string, string> GetLinkContainerPropertys(string linkContainerID)
        {
            // Searches every loaded ChemistryContainer on each call and takes the first one with a
            // matching ContainerID. The properties come back as a copy, or as an empty dictionary
            // when none matches, so edits to the result never reach the linked container.
            var link = FindObjectsOfType<ChemistryContainer>().FirstOrDefault(c => c.ContainerID == linkContainerID);
            return link == null ? new Dictionary<string, string>() : new Dictionary<string, string>(link._properties);
        }

        public void RegisterArtifactNotifyFilter(DataEventsFilter filter) => _dataFilters.Add(filter);
        public void RegisterArtifaceListNotifyFilter(ArtifactListEventsFilter filter) => _listFilters.Add(filter);
        public void UnRegisterArtifaceListNotifyFilter(ArtifactListEventsFilter filter) => _listFilters.Remove(filter);

        public double GetLevel(double volume) => volume / Capacity;

        /// <summary>以瓶口为满：与 GetLevel 相同</summary>
        public double GetLiquidLevel(string anchor, int mode, double volume) => GetLevel(volume);

        public IVLabChemistryContainerComponent GetChildContainer(string childName)
        {
            Transform child = transform.Find(childName);
            // Transform.Find takes a direct child name or a slash path; null comes back when the
            // child or its container component is missing.
            return child == null ? null : child.GetComponent<IVLabChemistryContainerComponent>();
        }

        /// <summary>
        /// 放入或更新物质 id（实验脚本、测试用），如 {PhyType="Liquid", Volume=30.0, OperateTypes={"Add"},
        /// MatterInfos={{matName="CuSO4", volumePercent=1.0}}}；然后通知：该物质所通过的每个列表过滤器
        /// 收到所有通过它的物质，与其种类、操作相符的单物质过滤器收到它。带 Delete 操作的物质通知后移除
        /// </summary>
        public void SetArtifact(string id, LuaTable properties)
        {
            // Every key is stored as a string and every value passes through FromLua; an existing
            // id is replaced whole, not merged.
            var artifact = properties.Keys.Cast<object>().ToDictionary(k => k.ToString(), k => FromLua(k.ToString(), properties[k]));
            _artifacts[id] = artifact;
            // Without OperateTypes the list is empty, so no single-artifact filter fires and the
            // artifact is kept.
            var operateTypes = artifact.TryGetValue(ArtifactProperty.OperateTypes, out object ops) ? (List<string>)ops : new List<string>();
            // Filters are copied to a list before notifying, so a handler may register or
            // unregister filters without breaking the loop; each passing list filter gets every
            // stored artifact, this one included.
            foreach (var filter in _listFilters.Where(f => f.Pass(artifact)).ToList())
                filter.Notify(this, _artifacts.Values.ToList());
            foreach (var filter in _dataFilters.ToList())
                filter.Notify(this, artifact, operateTypes);
            // Removal comes after notification, so Delete handlers still receive the artifact and
            // list filters saw it in the full list.
            if (operateTypes.Contains(ArtifactProperty.Delete))
                _artifacts.Remove(id);
        }

        // Lua 值：数 -> double，MatterInfos 表 -> List<ChemMatterInfo>，其它表 -> List<string>
        private static object FromLua(string key, object value)
        {
            // NLua passes Lua integers as long; converting them means Volume=30 and Volume=30.5
            // are both read back as double.
            if (value is long l) return (double)l;
            if (!(value is LuaTable table)) return value;
            var items = table.Values.Cast<object>();
            // Example: MatterInfos={{matName="CuSO4", volumePercent=1}} becomes one ChemMatterInfo
            // with volumePercent 1.0, while other tables such as OperateTypes={"Add"} become a
            // List<string> of their values' text.
            if (key == ArtifactProperty.MatterInfos)
                return items.Cast<LuaTable>().Select(t => new ChemMatterInfo { matName = (string)t["matName"], volumePercent = System.Convert.ToDouble(t["volumePercent"]) }).ToList();
            return items.Select(v => v.ToString()).ToList();
        }
    }
}
