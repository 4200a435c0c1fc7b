/*
 * Creates CBoPianCtrl controllers on the bound object for given child paths and caches each under
 * its own id. The id returned by Create is the key later calls use. PaillonsRotateV2 looks the
 * controller up and forwards the angle, or logs an error for an unknown id.
 */
using System.Collections.Generic;
using UnityEngine;
using Autofac;
using ASETool;

namespace IxroTix
{
    [Register(Singleton = false)]
    internal class BoPianCtrlAction : CommonAbilityBase, IBoPianAction, ISRBindEntity
    {
        ///缓存所有CBoPianCtrl对象
        Dictionary<int, CBoPianCtrl> _cache = new Dictionary<int, CBoPianCtrl>();

        /// <summary>
        /// 创建
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public int Create(string path)
        {
            var boPian = new CBoPianCtrl(GO, path);
            if (boPian != null)
            {
                // Dictionary.Add throws when a controller with the same id is already cached.
                _cache.Add(boPian.GetID(), boPian);

                return boPian.GetID();
            }
            return 0;

        }


        /// <summary>
        ///扇叶转动
        /// </summary>
        /// <param name="id">id</param>
        public void PaillonsRotateV2(int id, float RotateAngle)
        {
            var unit = GetItem(id);
            if (unit != null)
            {
                unit.PaillonsRotateV2(RotateAngle);
                return;
            }
            Debug.LogError(string.Format("PaillonsRotateV2 ERROR : 找不到对应脚本ID = {0}",id));
        }
        /// <summary>
        /// 根据ID获取缓存对象
        /// </summary>
        /// <returns></returns>
        protected CBoPianCtrl GetItem(int ID)
        {
            // Unknown ids give null, which callers check before use.
            CBoPianCtrl boPian = null;
            _cache.TryGetValue(ID, out boPian);

            return boPian;
        }

    }
}
