/*
 * Declares entering a camera angle at a distance and exiting it, each returning bool.
 */
using ASETool;

namespace IxroTix
{
    public interface IBestCameraAngleAction : ISRBindEntity
    {
        bool EnterBestAngle(float distance);

        bool ExitBestAngle();
    }
}
