/*
 * Builds CShuZiHuanCtrl controllers from paths under the entity's GameObject and keeps them by ID.
 * The three properties, however, act only on whichever controller Create made last. Create has to
 * run before any property is read or written, or the null work field throws.
 */
using System.Collections.Generic;
using ASETool;
using UnityEngine;
namespace IxroTix
{
    [Autofac.Register(Singleton = false)]
    class ShuZiHuanCtrlAction : CommonAbilityBase, IShuZiHuanCtrlAction, ISRBindEntity
    {
        private Dictionary<int, CShuZiHuanCtrl> cache = new Dictionary<int, CShuZiHuanCtrl>();
        /// <summary>
        /// Each Create overwrites this field, while earlier controllers stay reachable only through
        /// the cache, for Init.
        /// </summary>
        private CShuZiHuanCtrl work = null;

        public bool IsPowerOn
        {
            get { return work.IsPowerOn; }
            set { work.IsPowerOn = value; }
        }
        public int Num
        {
            get { return work.Num; }
            set { work.Num = value; }
        }
        public float Power
        {
            get { return work.Power; }
            set { work.Power = value; }
        }
        public int Create(string shuZiHuanPath)
        {
            work = new CShuZiHuanCtrl(GO, shuZiHuanPath);
            if (work != null)
            {
                cache.Add(work.GetID(), work);
                return work.GetID();
            }
            return 0;
        }

        /// <summary>
        /// An ID that is not in the cache is ignored.
        /// </summary>
        public void Init(int shuZiHuanID)
        {
            CShuZiHuanCtrl sh = GetItem(shuZiHuanID);
            if(sh != null)
            {
                sh.Init();
            }
        }

        protected CShuZiHuanCtrl GetItem(int shuZiHuanID)
        {
            CShuZiHuanCtrl sh = null;
            cache.TryGetValue(shuZiHuanID, out sh);
            return sh;
        }

    }
}
