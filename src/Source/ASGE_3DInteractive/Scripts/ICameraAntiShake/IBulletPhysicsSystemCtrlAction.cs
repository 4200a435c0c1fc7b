/*
 * Declares initializing a physics system from a path, an int type and a friction value, and
 * switching it on or off.
 */
using ASETool;
using UnityEngine;

namespace IxroTix
{
    public interface IBulletPhysicsSystemCtrlAction : ISRBindEntity
    {
        bool InitPhysicsSystem(string path, int type, float Friction);

        void SetSystemStatus(bool onff);
    }
}
