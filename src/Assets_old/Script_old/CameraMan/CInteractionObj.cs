/*
 * Finds a child under the root by path, attaches an InteractionObj component to it and initialises
 * that component with an entity ID during construction.
 */
using UnityEngine;
using VLabGeneralAbility.ViewInteraction;

namespace IxroTix
{
    public class CInteractionObj
    {
        InteractionObj _obj;
        public CInteractionObj(GameObject rootObject, string path, ulong _entityID)
        {
            GameObject obj = VLabGeneralAbility.FindUtility.FindChildGameObject(rootObject.transform, path);
            _obj = obj.AddComponent<InteractionObj>();
            // Create already runs here, so calling the public Create later initialises the same
            // component again with the new ID.
            _obj.Create(_entityID);
        }

        public int GetID()
        {
            // This is the component's instance ID, not the child GameObject's.
            return _obj.GetInstanceID();
        }

        /// <summary>
        /// 根据实体ID进行初始化物体
        /// </summary>
        /// <param name="_entityID"></param>
        public void Create(ulong _entityID)
        {
            _obj.Create(_entityID);
        }
    }
}
