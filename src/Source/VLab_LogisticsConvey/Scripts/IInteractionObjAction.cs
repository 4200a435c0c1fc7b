/*
 * Declares Create, which binds an entity id and path and returns bool.
 */
using ASETool;

namespace IxroTix
{
    /// <summary>
    /// 物体悬浮
    /// </summary>
    public interface IInteractionObjAction : ISRBindEntity
    {
        bool Create(ulong _entityId, string _path);
    }
}
