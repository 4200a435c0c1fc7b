/*
 * Declares an ISRBindEntity contract with one bool-returning Init, which takes a path and an int
 * axisType.
 */
using ASETool;
namespace IxroTix
{
    public interface ISlideRotateAction:ISRBindEntity
    {
        bool Init(string path, int axisType);
    }
}
