/*
 * Creates CZhiShiDeng objects from paths under the entity's GameObject, caches them by the ID each
 * one reports, and sets a color on the one an ID names.
 */
using ASETool;
using System.Collections.Generic;
using UnityEngine;

namespace IxroTix
{
    [Autofac.Register(Singleton = false)]
    class ZhiShiDengAction : CommonAbilityBase, IZhiShiDengAction, ISRBindEntity
    {
        private Dictionary<int, CZhiShiDeng> cache = new Dictionary<int, CZhiShiDeng>();


        public int Create(string path)
        {
            CZhiShiDeng work = new CZhiShiDeng(GO, path);
            if (null != work)
            {
                // Dictionary.Add throws if two objects report the same ID.
                cache.Add(work.GetID(), work);
                return work.GetID();
            }

            return 0;
        }

        /// <summary>
        /// An ID that Create did not return finds nothing, and the call is ignored.
        /// </summary>
        public void SetColor(int dengID, Color color)
        {
            CZhiShiDeng zs = GetItem(dengID);
            if (null != zs)
            {
                zs.SetColor(color);
            }
        }


        protected CZhiShiDeng GetItem(int dengID)
        {
            CZhiShiDeng zs = null;
            cache.TryGetValue(dengID, out zs);
            return zs;
        }
    }
}
