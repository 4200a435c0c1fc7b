// Replacement for PicoGames QuickRopes' ColliderSettings: the collider each link of a rope gets.
using UnityEngine;

namespace PicoGames.QuickRopes
{
    public class ColliderSettings
    {
        public enum Direction { X, Y, Z }

        public QuickRope.ColliderType type;
        public Vector3 center;
        public Vector3 size = Vector3.one;
        public float radius = 0.5f;
        public float height = 2;
        public Direction direction = Direction.Y;
        public PhysicMaterial physicsMaterial;
    }
}
