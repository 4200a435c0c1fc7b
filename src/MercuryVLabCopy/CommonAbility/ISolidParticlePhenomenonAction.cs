/*
 * Declares an internal ISRBindEntity contract: SetPhenomenonTypes takes a list of strings and
 * returns bool, and Dispose is declared alongside it.
 */
using System.Collections.Generic;
using ASETool;
using VLabGeneralAbility;

namespace IxroTix
{
    /// <summary>
    /// 加料器loop效果(绑定在Loop循环上)
    /// 类似于liquidloop
    /// </summary>
    internal interface ISolidParticlePhenomenonAction: ISRBindEntity
    {
        bool SetPhenomenonTypes(List<string> types);

        void Dispose();
    }
}
