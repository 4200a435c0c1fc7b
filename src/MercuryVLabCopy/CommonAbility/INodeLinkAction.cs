/*
 * Declares an ISRBindEntity contract: CreateLinkNode returns a ulong, and LinkLine and UnLinkLine
 * each take a ulong with a port and return bool.
 */
using ASETool;
namespace IxroTix
{
    public interface INodeLinkAction : ISRBindEntity
    {
        ulong CreateLinkNode();
        void BindCircuitElement(string id, string port);
        bool LinkLine(ulong lineEntityID, string port);

        bool UnLinkLine(ulong lineEntityID, string port);
    }
}
