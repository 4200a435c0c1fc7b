/*
 * Declares line renderers keyed by path string. InitLine sets one up with its widths and a
 * world-space flag, and the setters change positions, widths, colors and render properties on the
 * line at a path.
 */
using ASETool;
using UnityEngine;

namespace IxroTix
{
    /// <summary>
    /// 线渲染组件接口
    /// </summary>
    public interface ILineRenderCompAction : ISRBindEntity
    {
        void InitLine(string path, float startWidth, float endWidth, bool isWorld);

        void SetPositions(string _path, Vector3[] vec);

        void SetWidth(string _path, float _start, float _end);

        /// <summary>
        /// _alignment and _mode are ints, not enums. Corner verts, end-cap verts and sort order
        /// default to 0.
        /// </summary>
        void SetProperties(string _path, bool _useWorld, bool _loop, int _alignment, int _mode, int _cornerVerts = 0, int _endCapVerts = 0, int _sortOrder = 0);

        void SetColors(string _path, Color _start, Color _end);

        void SetPosition(string _path, int _index, Vector3 _pos);

        void SetEntityID(ulong _id);

        void SetPositionCount(string _path, int count);
    }
}
