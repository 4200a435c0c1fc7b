/*
 * Keeps the CGLine objects created on entity agents in a dictionary keyed by each line's own GetID
 * value, and routes every setter call to the line with that key. CreateGLine builds a line from
 * the agent's object and a path, then returns the key that callers must pass to all later calls.
 * Every setter silently ignores an unknown key. Each instance of this class keeps its own
 * dictionary.
 */
using Autofac;
using System.Collections.Generic;
using UnityEngine;

namespace IxroTix
{
    /// <summary>
    /// GL线条
    /// </summary>
    [RegisterAttribute(Singleton = false)]
    class Action_GLine: CommonAbilityBase,IGLineAction
    {
        /// <summary>
        /// Overwritten on each CreateGLine call, so it holds only the most recently used entity.
        /// </summary>
        private ulong entityID;
        Dictionary<int, CGLine> glDic = new Dictionary<int, CGLine>();
        public int CreateGLine(ulong _entityID, string _path)
        {
            entityID = _entityID;

            CGLine gLine=new CGLine(EntityMgr.GetAgentById(_entityID).agentObj, _path);

            // Dictionary.Add throws ArgumentException if a line with the same ID is already
            // stored.
            glDic.Add(gLine.GetID(), gLine);
            return gLine.GetID();
        }

        /// <summary>
        /// Same guard as every setter below: an ID that CreateGLine never returned does nothing and
        /// reports no error.
        /// </summary>
        public void SetOnOff(int _id, bool _t)
        {
            if (glDic.ContainsKey(_id))
            glDic[_id].SetOnOff(_t);
        }

        /// <summary>
        /// The component id string goes to the line unchanged; no lookup happens here.
        /// </summary>
        public void SetOscilloscopeComponent(int _id, string compId)
        {
            if (glDic.ContainsKey(_id))
                glDic[_id].SetOscilloscopeComponent(compId);
        }

        public void SetDebugBorder(int _id, bool _t)
        {
            if (glDic.ContainsKey(_id))
                glDic[_id].SetDebugBorder(_t);
        }

        public void SetScreenParam(int _id, Vector2 _v)
        {
            if (glDic.ContainsKey(_id))
                glDic[_id].SetScreenParam(_v);
        }

        public void SetEnhance(int _id, Vector3 _v)
        {
            if (glDic.ContainsKey(_id))
                glDic[_id].SetEnhance(_v);
        }

        public void SetOffset(int _id, Vector3 _v)
        {
            if (glDic.ContainsKey(_id))
                glDic[_id].SetOffset(_v);
        }

        /// <summary>
        /// The X, Y and Z borders are set by three separate calls, and each one forwards its
        /// Vector2 unchanged.
        /// </summary>
        public void SetXBorder(int _id, Vector2 _v)
        {
            if (glDic.ContainsKey(_id))
                glDic[_id].SetXBorder(_v);
        }

        public void SetYBorder(int _id, Vector2 _v)
        {
            if (glDic.ContainsKey(_id))
                glDic[_id].SetYBorder(_v);
        }

        public void SetZBorder(int _id, Vector2 _v)
        {
            if (glDic.ContainsKey(_id))
                glDic[_id].SetZBorder(_v);
        }

        public void SetBrightness(int _id, float _f)
        {
            if (glDic.ContainsKey(_id))
                glDic[_id].SetBrightness(_f);
        }

        /// <summary>
        /// Colour is forwarded as given; brightness has its own setter above.
        /// </summary>
        public void SetColor(int _id, Color _c)
        {
            if (glDic.ContainsKey(_id))
                glDic[_id].SetColor(_c);
        }
    }
}
