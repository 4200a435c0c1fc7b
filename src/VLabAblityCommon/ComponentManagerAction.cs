/*
 * Adds components to game objects by type name and tracks them by instance id so they can later be
 * fetched as a typed component.
 */
using ASETool;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace IxroTix
{
    public class ComponentManagerAction: IComponentManagerAction
    {
        public string CreateComponent(string typeName, GameObject go)
        {
            // An unresolved name gives a null type, and the method then returns an empty id
            // without touching the object.
            Type type = Type.GetType(typeName);
            string id = string.Empty;
            if (type != null)
            {
                Component componentBase = go.AddComponent(type);
                if (componentBase)
                {
                    id = componentBase.GetInstanceID().ToString();
                    _Components.Add(id, componentBase);
                }
            }
            return id;
        }

        /// <summary>
        /// Returns null both for an unknown id and for a stored component that is not a T.
        /// </summary>
        public T GetComponent<T>(string componentId) where T : Component
        {
            Component component;
            _Components.TryGetValue(componentId, out component);
            return component as T;
        }

        Dictionary<string, Component> _Components = new Dictionary<string, Component>();
    }
}
