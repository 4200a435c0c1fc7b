/*
 * Declares creating a motion from three paths and removing it by the returned int id.
 */
using ASETool;

namespace IxroTix
{
    public interface IBrownianMotionAction : ISRBindEntity
    {
        int InitBrownianMotion(string path, string brownianpath, string linepath);

        void RemoveBrownMotion(int id);
    }
}
