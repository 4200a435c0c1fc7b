/*
 * Declares an ISRBindEntity contract whose only member is a read-write float angle.
 */
using ASETool;

namespace IxroTix
{
    public interface IRotateBehaviourAction : ISRBindEntity
    {
        float angle { set; get; }
    }
}
