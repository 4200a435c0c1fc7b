/*
 * Declares instances created from two paths. The returned int id then selects the instance for its
 * source settings, including the x and y position of one source picked by index.
 */
using UnityEngine;
using ASETool;
using IxroTix;

namespace IxroTix
{
    public interface IInterferenceFBCtrlAction : ISRBindEntity
    {
        int Create(string subpath,string fabopath);
        void SetSourceWidth(int id, float width);
        void SetSourceCount(int id, int _sourceCount, bool isWall, float interval);
        void SetIterSpeed(int id, int _speed);
        void SetSourcePosition(int id, int sourceIndex, float x, float y);
    }
}
