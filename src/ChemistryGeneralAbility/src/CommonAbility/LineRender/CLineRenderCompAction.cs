/*
 * Manages line renderer wrappers created on the owning object's GO, each stored under a string key
 * made of the current entity ID followed by the path. InitLine creates, initialises and registers
 * a wrapper. The Set methods rebuild the same key and forward their arguments only when a wrapper
 * is registered under it, otherwise they do nothing. Because the key depends on entityID,
 * SetEntityID has to be called before InitLine and left unchanged while those lines are updated.
 */
using System.Collections.Generic;
using System.Text;
using AgentSystem;
using ASETool;
using UnityEngine;
namespace IxroTix
{
    [Autofac.Register(Singleton = false)]
    class CLineRenderCompAction : CommonAbilityBase, ILineRenderCompAction
    {
        /// <summary>
        /// Defaults to 0, so lines created before SetEntityID get keys starting with "0".
        /// </summary>
        private ulong entityID = 0;
        private Dictionary<string, CLineRenderComp> components = new Dictionary<string, CLineRenderComp>();

        public void InitLine(string path, float startWidth, float endWidth, bool isWorld)
        {
            CLineRenderComp lineRender = new CLineRenderComp(base.GO, path);
            lineRender.InitLine(startWidth, endWidth, isWorld);
            
            // For example, entityID 12 and path "Line/A" give the key "12Line/A"; a second
            // InitLine with the same ID and path throws from Dictionary.Add.
            string key = new StringBuilder().Append(entityID).Append(path).ToString();
            components.Add(key, lineRender);

        }
        public void SetColors(string _path, Color _start, Color _end)
        {
            string key = new StringBuilder().Append(entityID).Append(_path).ToString();
            // A missing key, such as one built under a different entity ID, makes the call a
            // silent no-op.
            if (components.ContainsKey(key))
                components[key].SetColors(_start, _end);
        }

        public void SetEntityID(ulong _id)
        {
            // Changing the ID redirects later lookups; lines registered under the old ID stay
            // stored but the setters cannot reach them unless the old ID is set again.
            entityID = _id;
        }

        public void SetPosition(string _path, int _index, Vector3 _pos)
        {
            string key = new StringBuilder().Append(entityID).Append(_path).ToString();
            if (components.ContainsKey(key))
                components[key].SetPosition(_index, _pos);
        }

        public void SetPositions(string _path, Vector3[] vec)
        {
            string key = new StringBuilder().Append(entityID).Append(_path).ToString();
            if (components.ContainsKey(key))
                components[key].SetPositions(vec);
        }

        public void SetPositionCount(string _path, int count)
        {
            string key = new StringBuilder().Append(entityID).Append(_path).ToString();
            if (components.ContainsKey(key))
                components[key].SetPositionCount(count);
        }

        /// <summary>
        /// The optional vertex and sort-order arguments default to 0 and are passed through
        /// unchanged.
        /// </summary>
        public void SetProperties(string _path, bool _useWorld, bool _loop, int _alignment, int _mode, int _cornerVerts = 0, int _endCapVerts = 0, int _sortOrder = 0)
        {
            string key = new StringBuilder().Append(entityID).Append(_path).ToString();
            if (components.ContainsKey(key))
                components[key].SetProperties(_useWorld, _loop, _alignment, _mode, _cornerVerts, _endCapVerts, _sortOrder);
        }

        public void SetWidth(string _path, float _start, float _end)
        {
            string key = new StringBuilder().Append(entityID).Append(_path).ToString();
            if (components.ContainsKey(key))
                components[key].SetWidth(_start, _end);
        }
    }
}
