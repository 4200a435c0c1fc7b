/*
 * Exposes mesh deformation for GO by handing each call, with its arguments unchanged, to one
 * CHaiMianMeshCtrl built on first use. Nothing here checks arguments or call order, so whether
 * InitMeshPath must come before DeformMesh, DeformSquareMesh or ResetMesh depends on
 * CHaiMianMeshCtrl.
 */
using ASETool;
using SRVLLogicAction;
using UnityEngine;
namespace IxroTix
{
    [Autofac.RegisterAttribute(Singleton = false)]
    ///<summary>
    /// 类说明：CHaiMianMeshCtrlAction 
    /// </summary>
    internal class CHaiMianMeshCtrlAction : CommonAbilityBase, IHaiMianMeshCtrlAction, ISRBindEntity
    {
        private CHaiMianMeshCtrl _work = null;
        /// <summary>
        /// Builds the controller from GO on first access and reuses it afterwards, so GO must be
        /// set before any public method runs. A constructor cannot return null, so the instance is
        /// never rebuilt once it exists.
        /// </summary>
        private CHaiMianMeshCtrl work
        {
            get
            {
                if (_work == null)
                {
                    _work = new CHaiMianMeshCtrl(GO);
                }
                return _work;
            }
        }
        /// <summary>
        /// 初始化海绵mesh数据 
        /// </summary>
        public void InitMeshPath(string path)
        {
            work.InitMeshPath(path);
        }

        /// <summary>
        /// 根据受力点计算海绵mesh形变数据 
        /// </summary>
        public void DeformMesh(Vector3 position, float power, float inRadius)
        {
            work.DeformMesh(position, power, inRadius);
        }

        /// <summary>
        /// 根据受力点计算海绵mesh形变数据 
        /// </summary>
        public void DeformSquareMesh(Vector3 position, float power, float length, float width)
        {
            work.DeformSquareMesh(position, power, length, width);
        }

        /// <summary>
        /// 还原海绵形变 
        /// </summary>
        public void ResetMesh()
        {
            work.ResetMesh();
        }
    }
}
