/*
 * Matches single-artifact changes by physical type and operation, and calls its handler with the
 * properties that ArtifactListEventsFilter.Pick takes from the artifact for the requested names.
 */
using System;
using System.Collections.Generic;

namespace ASEVLabChemistryContainer
{
    /// <summary>
    /// 单个物质操作过滤器：该种类物质的该种操作，各带所要的属性交给 handler
    /// </summary>
    public class DataEventsFilter
    {
        private readonly EventHandler<DataEventArgs> _handler;
        private readonly string _artifactType;
        private readonly string _operateType;
        private readonly List<string> _props;

        public DataEventsFilter(EventHandler<DataEventArgs> handler, string artifactType, string operateType, List<string> props)
        {
            _handler = handler;
            _artifactType = artifactType;
            _operateType = operateType;
            _props = props;
        }

        internal void Notify(object sender, Dictionary<string, object> artifact, List<string> operateTypes)
        {
            object type;
            // PhyType is compared as a string, so an artifact without PhyType never matches, and a
            // non-string PhyType turns into null, which matches only a filter built with a null
            // type. Example: a ("Liquid", "Add") filter fires for PhyType "Liquid" with
            // OperateTypes {"Add","Mixed"}, but not for "Solid".
            if (artifact.TryGetValue(ArtifactProperty.PhyType, out type) && Equals(type as string, _artifactType) && operateTypes.Contains(_operateType))
                _handler(sender, new DataEventArgs { Datas = ArtifactListEventsFilter.Pick(artifact, _props) });
        }
    }
}
