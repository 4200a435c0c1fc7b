/*
 * Controls break-and-recover effects on the bound object GO through two separate paths.
 * InitBreakDown builds a single default CBreakDown in _worker, which Break and Recover use. Until
 * that worker exists, Break and Recover only log and return. SubInitBreakDown builds further
 * instances stored by their own ID. SubBreak and SubRecover look those up and ignore unknown IDs.
 */
using System.Collections.Generic;
using UnityEngine;
using SRVLLogicAction;
using Autofac;
using ASETool;
using IxroTix;

namespace IxroTix
{
    [Register(Singleton = false)]
    internal class CBreakDownAction : CommonAbilityBase, IBreakDownAction, ISRBindEntity
    {
        private CBreakDown _worker;

        Dictionary<int, CBreakDown> _break = new Dictionary<int, CBreakDown>();

        /// <summary>
        /// 破碎
        /// </summary>
        public void Break()
        {
            if (_worker == null)
            {
                Debug.Log("BreakDown Break error");
                return;
            }
            _worker.Break(false);
        }

        /// <summary>
        /// 创建函数
        /// </summary>
        /// <param name="delayTime"></param>
        /// <param name="path"></param>
        public void InitBreakDown(float delayTime, string path)
        {
            if (GO == null)
            {
                Debug.Log("====InitBreakDown error!");
                return;
            }

            // Each call replaces any earlier default worker, so Break and Recover always act on
            // the most recent path.
            _worker = new CBreakDown(GO, path);
            _worker.Init(null, delayTime);
        }

        /// <summary>
        /// 恢复
        /// </summary>
        public void Recover()
        {
            if (_worker == null)
            {
                Debug.Log("BreakDown Recover error");
                return;
            }
            _worker.Recover(false);
        }

        public int SubInitBreakDown(float delayTime, string path)
        {
            var breakDown = new CBreakDown(GO, path);
            if (breakDown != null)
            {

                // The ID is stored as reported. Add throws ArgumentException if the ID is already
                // in _break, and that happens before Init runs.
                _break.Add(breakDown.GetID(), breakDown);

                breakDown.Init(null, delayTime);
                return breakDown.GetID();
            }

            return 0;
        }

        public void SubBreak(int breakid)
        {
            var breakDown = GetSubBreak(breakid);
            if (breakDown != null)
            {
                // false is passed to Break here just as in the default path, so both paths make
                // the same call on their instance.
                breakDown.Break(false);
            }
        }

        public void SubRecover(int breakid)
        {
            var breakDown = GetSubBreak(breakid);
            if (breakDown != null)
            {
                breakDown.Recover(false);
            }
        }
        protected CBreakDown GetSubBreak(int ID)
        {
            CBreakDown breakDown = null;
            _break.TryGetValue(ID, out breakDown);

            return breakDown;
        }
    }

}
