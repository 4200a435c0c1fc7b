/*
 * Declares an ISRBindEntity contract: both Init overloads return an int, and GetBottomY takes an
 * int id and returns a float.
 */
using ASETool;

namespace IxroTix
{
    public interface IMeshAABB: ISRBindEntity
    {
        int Init(string path, float deltaTime, System.Action callBack);
        int Init(string path, string targetPath, float deltaTime, System.Action callBack);
        float GetBottomY( int id);
    }
}
