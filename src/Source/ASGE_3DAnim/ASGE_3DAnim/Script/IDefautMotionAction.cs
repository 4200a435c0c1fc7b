/*
 * Declares creating a default motion from three paths and removing it by int id.
 */
using ASETool;

namespace IxroTix
{
    public interface IDefautMotionAction : ISRBindEntity
    {
        int InitMicroscopeDefautMotion(string path, string brownianpath, string linepath);

        void RemoveDefautMotion(int id);
    }
}
