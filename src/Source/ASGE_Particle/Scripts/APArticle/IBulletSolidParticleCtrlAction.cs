/*
 * Declares binding a collider at a child path and switching the system on or off. It also sets a
 * float object id and registers enter and exit callbacks that take a float.
 */
using ASETool;

namespace IxroTix
{
    public interface IBulletSolidParticleCtrlAction : ISRBindEntity
    {
        bool InitColliderPath(string childPath);

        void SetSystemStatus(bool input);

        void SetObjectID(float _id);

        void SetIntoBulletAction(System.Action<float> _action);

        void SetExitBulletAction(System.Action<float> _action);
    }
}
