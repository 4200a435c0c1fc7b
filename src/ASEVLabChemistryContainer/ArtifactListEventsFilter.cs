/*
 * Selects artifacts, given as property dictionaries, and passes them to one handler. An artifact
 * matches by its PhyType against the merged type list, or otherwise by matching every key/value
 * condition. Notify filters a batch, trims each match to the requested properties and calls the
 * handler once with the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ASEVLabChemistryContainer
{
    /// <summary>
    /// 物质列表过滤器：种类在所列种类中、或满足全部条件的物质通过，各带所要的属性交给 handler
    /// </summary>
    public class ArtifactListEventsFilter
    {
        private readonly EventHandler<ArtifactsEventArgs> _handler;
        private readonly List<string> _types = new List<string>();
        private readonly ParaData[] _conds;
        private readonly List<string> _props;

        /// <summary>
        /// The third constructor takes props second and conds third, so argument order differs
        /// between overloads.
        /// </summary>
        public ArtifactListEventsFilter(EventHandler<ArtifactsEventArgs> handler, List<string> types, ParaData[] conds, List<string> props)
            : this(handler, types, conds, null, props)
        {
        }

        public ArtifactListEventsFilter(EventHandler<ArtifactsEventArgs> handler, List<string> types, ParaData[] conds, List<string> moreTypes, List<string> props)
        {
            _handler = handler;
            if (types != null) _types.AddRange(types);
            if (moreTypes != null) _types.AddRange(moreTypes);
            _conds = conds;
            _props = props;
        }

        public ArtifactListEventsFilter(EventHandler<ArtifactsEventArgs> handler, List<string> props, ParaData[] conds)
            : this(handler, null, conds, null, props)
        {
        }

        internal bool Pass(Dictionary<string, object> artifact)
        {
            object type;
            // A PhyType that is missing or not a string never matches a type, so such artifacts
            // can pass only through the conditions.
            if (artifact.TryGetValue(ArtifactProperty.PhyType, out type) && _types.Contains(type as string))
                return true;
            // Null or empty conditions fail here, so such a filter passes only type matches; a
            // condition value that is not a string is compared as null.
            return _conds != null && _conds.Length > 0
                && _conds.All(c => artifact.TryGetValue(c.Key, out object v) && Equals(v as string, c.Value));
        }

        internal void Notify(object sender, IEnumerable<Dictionary<string, object>> artifacts)
        {
            // The handler is called even when nothing passes, with an empty Datas list.
            var datas = artifacts.Where(Pass).Select(a => Pick(a, _props)).ToList();
            _handler(sender, new ArtifactsEventArgs { Datas = datas });
        }

        internal static Dictionary<string, object> Pick(Dictionary<string, object> artifact, List<string> props)
        {
            // Null props keeps every key; requested names the artifact lacks are skipped, e.g.
            // props ["a","z"] on {a:1,b:2} gives {a:1}.
            return (props ?? artifact.Keys.ToList()).Where(artifact.ContainsKey).ToDictionary(p => p, p => artifact[p]);
        }
    }
}
