/*
 * Declares named interaction abilities configured from a path. They have colliders and
 * object-valued attributes, and the attributes can be set one at a time or from a dictionary. Add
 * and remove state callbacks are provided, along with string-named events that are emitted and
 * listened to with object payloads.
 */
using ASETool;
using System;

namespace IxroTix
{
    public interface IInteractAbilityAction : ISRBindEntity
    {
        bool InitConfig(string path);
        bool AddInteractAbility(string interactName);

        bool AddInteractCollider(string path, string type);

        bool SetInteractAttrbute(string name, object val);


        void RemoveInteractAbility(string interactName);

        void SetStateCallBack(Action<string, object> onAdd, Action<string, object> onRemove);

        /// <summary>
        /// Takes several name and value pairs at once, while the other overload takes a single name
        /// and value.
        /// </summary>
        bool SetInteractAttrbute(System.Collections.Generic.Dictionary<string, object> option);

            void EmitEvent(string eventName, object param);

            void RegisterEvent(string eventName, Action<object> fn);

            void RemoveEvent(string eventName);

        }
}
