/*
 * Declares friction info entries created for an entity id and path. Each other member takes an int
 * id first, the same type CreateFrictionInfo returns, and each callback receives a ulong and two
 * strings.
 */
using ASETool;
using System;

namespace IxroTix
{
    /// <summary>
    /// 摩擦接口
    /// </summary>
    public interface IFrictionInfoAction : ISRBindEntity
    {
        int CreateFrictionInfo(ulong entityID, string path);
        void SetOnBenginByFriction(int id, Action<ulong, string, string> firction);

        void SetOnByFriction(int id, Action<ulong, string, string> firction);

        void SetOnEndByFriction(int id, Action<ulong, string, string> firction);

        void SetColliderTrigger(int id, bool isOn);
    }
}
