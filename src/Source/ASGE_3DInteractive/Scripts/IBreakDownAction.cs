/*
 * Declares an entity-wide Break and Recover after InitBreakDown, plus sub entries whose int id
 * from SubInitBreakDown goes to SubBreak and SubRecover.
 */
using ASETool;

namespace IxroTix
{
    public interface IBreakDownAction : ISRBindEntity
    {
        void Break();

        /// <summary>
        /// 恢复
        /// </summary>
        void Recover();


        void InitBreakDown(float delayTime, string path);

        int SubInitBreakDown(float delayTime, string path);

        void SubBreak(int breakid);

        void SubRecover(int breakid);
    }
}
