/*
 * Drives ghost-track effects through a single CGhostTrack that only Init creates. Every other
 * method dereferences it, so Init must come first. CreateEffect and SetParentObj first turn the
 * entity ID into the agent's scene object before forwarding. The other methods pass effect IDs or
 * the scale straight through.
 */
using ASETool;
using Autofac;
using UnityEngine;

namespace IxroTix
{
    /// <summary>
    /// 电子云
    /// </summary>
    [RegisterAttribute(Singleton = false)]
    class Action_GhostTrack : CommonAbilityBase, IGhostTrackAction
    {
        public int CreateEffect(string _name, ulong _entityID, string _path, bool _usePos = false, Vector3 _wPos = default, Color _rimColor = default, string _layer = "",int matIndex=0)
       {
            var agent = EntityMgr.GetAgentById(_entityID);
            // The returned int is whatever the worker's CreateEffect produces.
            return _work.CreateEffect(_name, agent.agentObj, _path, _usePos, _wPos, _rimColor, _layer,matIndex);
        }

        public void SetParentObj(int _id, ulong _entityID, string path)
        {
            var agent = EntityMgr.GetAgentById(_entityID);
            _work.SetParentObj(_id, agent.agentObj, path);
        }

        /// <summary>
        /// Calling Init again keeps the first worker and the effects it already holds.
        /// </summary>
        protected CGhostTrack _work = null;

        public void DisposeAllEffect()
        {
            _work.DisposeAllEffect();
        }

        public void DisposeEffect(int _id)
        {
            _work.DisposeEffect(_id);
        }

        public void SetAllScale(Vector3 size)
        {
             _work.SetAllScale(size);
        }

        public void HideEffect(int _id)
        {
            _work.HideEffect(_id);
        }

        public void Init()
        {
            if (_work == null)
            {
                _work = new CGhostTrack();
            }
        }

        public void ShowEffect( int _id)
        {
            _work.ShowEffect( _id);
        }
    }
}
