/*
 * Declares force drawing on entity-bound systems. CreateForceSystem returns an int system id.
 * CreateForce, CalculateAllForce and CalculateResultantForce take that id with
 * ForceDrawer.ForceSetting values and return int force ids, which UpdateForce and DestroyForce
 * then take alongside the system id.
 */
using ASETool;
using UnityEngine;
using VLabGeneralAbility.ForceDrawer;

namespace IxroTix
{

    /// <summary>
    /// 力绘制的接口
    /// </summary>
    public interface IForceDrawerAction : ISRBindEntity
    {
        //初始化
        bool Init();
        //创建力系统
        int CreateForceSystem(ulong _entityID, string _path, Vector3 _vec);
        //计算多个力(非合力形式)
        int[] CalculateAllForce(int _sysId, ForceDrawer.ForceSetting[] _fsArray, ForceDrawer.ForceSetting[] _rFsArray);
        //创建单个力
        int CreateForce(int _sysId, ForceDrawer.ForceSetting _fs);
        //计算合力
        int CalculateResultantForce(int _sysId, int _f1ID, int _f2ID, ForceDrawer.ForceSetting _rFs);

        /// <summary>
        /// Takes a line id instead of the system id that the other per-force calls take.
        /// </summary>
        void ChangeLineType(int _lineID, int _type);

        //修改单个力
        void UpdateForce(int _sysId, int _forceID, ForceDrawer.ForceSetting _fs);

        //删除所有力系统
        void DestroyAllForceSystem();

        //删除单个力系统
        bool DestroyForceSystem(int _sysId);

        //删除单个力
        bool DestroyForce(int _sysId, int _id);
    }
}
