/*
 * Creates Brownian-motion controllers on the bound object GO, keeps each under the ID it reports,
 * and tears them down by that ID. InitBrownianMotion returns int.MinValue when the controller
 * reports that value as its ID. Otherwise it returns the ID to pass to RemoveBrownMotion.
 */
using System.Collections.Generic;
using UnityEngine;
using SRVLLogicAction;
using Autofac;
using UnityEngine.UI;
using ASETool;
using IxroTix;

namespace IxroTix
{
    [Register(Singleton = false)]
    internal class CBrownianMotionAction : CommonAbilityBase, IBrownianMotionAction, ISRBindEntity
    {
        private Dictionary<int, CBrownianMotion> BrownianList = new Dictionary<int, CBrownianMotion>();

        /// <summary>
        /// 初始化布朗运动
        /// </summary>
        /// <param name="path">指定颗粒父物体</param>
        /// <param name="brownianpath">需要产生布朗运动的物体</param>
        /// <param name="linepath">连线</param>
        /// <returns></returns>
        public int InitBrownianMotion(string path, string brownianpath, string linepath)
        {
            var brownian = new CBrownianMotion(GO, path, brownianpath, linepath);
            if (brownian != null && brownian.GetID() != int.MinValue)
            {
                BrownianList.Add(brownian.GetID(), brownian);
                return brownian.GetID();
            }

            return int.MinValue;
        }

        /// <summary>
        /// 销毁函数
        /// </summary>
        public void RemoveBrownMotion( int id)
        {
            var brownian = GetBrownian(id);
            if (brownian != null)
            {
                // The controller's own teardown runs before its entry is removed, so a second call
                // with the same id finds nothing and does nothing.
                brownian.RemoveBrownMotion();
                BrownianList.Remove(id);
            }
        }

        private CBrownianMotion GetBrownian(int brownianid)
        {
            // A missing id gives null, which RemoveBrownMotion treats as nothing to remove.
            if (!BrownianList.ContainsKey(brownianid))
            {
                return null;
            }

            return BrownianList[brownianid];
        }
    }

}
