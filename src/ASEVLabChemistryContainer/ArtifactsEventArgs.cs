/*
 * Event payload for list filters: one property dictionary per artifact, keyed by ArtifactProperty
 * names.
 */
using System;
using System.Collections.Generic;

namespace ASEVLabChemistryContainer
{
    /// <summary>
    /// 物质列表变化：通过过滤器的各物质（只带过滤器要的属性）
    /// </summary>
    public class ArtifactsEventArgs : EventArgs
    {
        public List<Dictionary<string, object>> Datas;
    }
}
