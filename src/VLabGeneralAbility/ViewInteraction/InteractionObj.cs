/*
 * Stores the entity ID that the view casts report when this object's collider, or a collider on
 * any child of it, is hit.
 */
using UnityEngine;

namespace VLabGeneralAbility.ViewInteraction
{
    /// <summary>
    /// 交互物体：记住所属实验室对象的实体ID，视线交互命中其（子）碰撞体时报告此ID
    /// </summary>
    public class InteractionObj : MonoBehaviour
    {
        public ulong EntityID { get; private set; }

        public void Create(ulong entityID)
        {
            EntityID = entityID;
        }
    }
}
