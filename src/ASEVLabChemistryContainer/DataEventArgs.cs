/*
 * Event payload a DataEventsFilter hands its handler: one artifact's chosen properties, keyed by
 * ArtifactProperty names.
 */
using System;
using System.Collections.Generic;

namespace ASEVLabChemistryContainer
{
    /// <summary>
    /// 单个物质的一次操作（只带过滤器要的属性）
    /// </summary>
    public class DataEventArgs : EventArgs
    {
        public Dictionary<string, object> Datas;
    }
}
