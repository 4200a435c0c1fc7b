/*
 * Contract a container component offers: property lookup, registration of single-artifact and list
 * filters, a linked container's properties, and conversion of a volume to a fill level.
 */
using System.Collections.Generic;

namespace ASEVLabChemistryContainer
{
    /// <summary>
    /// 化学容器：容器属性、容量换算液位、物质（Artifact）变化的通知
    /// </summary>
    public interface IVLabChemistryContainerComponent
    {
        string GetContainerProperty(string key);
        void RegisterArtifactNotifyFilter(DataEventsFilter filter);
        Dictionary<string, string> GetLinkContainerPropertys(string linkContainerID);
        void RegisterArtifaceListNotifyFilter(ArtifactListEventsFilter filter);
        void UnRegisterArtifaceListNotifyFilter(ArtifactListEventsFilter filter);
        /// <summary>
        /// ChemistryContainer returns volume divided by Capacity.
        /// </summary>
        double GetLevel(double volume);
        double GetLiquidLevel(string anchor, int mode, double volume);
    }
}
