/*
 * Public face of an actor: attribute changes drive config-defined states reported through
 * callbacks, and named events carry one object to their listeners.
 */
using System;

namespace VLabInteractiveAbility.ActorSystem
{
    /// <summary>拥有交互能力的物体：属性、状态回调与事件</summary>
    public interface IActor
    {
        void SetAttr(string name, object val);
        void SetStateCallBack(Action<IActor, InteractState, object> onAdd, Action<IActor, InteractState, object> onRemove);
        void EmitEvent(string eventName, object param);
        void RegisterEvent(string eventName, Action<object> fn);
        void RemoveEvent(string eventName);
    }
}
