/*
 * Declares creating a component on a GameObject from a type name and getting it back, typed, by
 * the string id that creation returns.
 */
using ASETool;
using UnityEngine;
using IxroTix;

namespace IxroTix
{
    public interface IComponentManagerAction
    {
        string CreateComponent(string type, GameObject go);

        T GetComponent<T>(string componentId) where T : Component;
    }
}
