/*
 * Creates CYaQiangJiCtrl instances on this ability's GO and registers each one under the ID it
 * reports. Pressure updates are then routed to the right instance by that ID. InitYaQiangJi must
 * run first, because it returns the key that SetPress needs.
 */
using ASETool;
using System.Collections.Generic;
using UnityEngine;

namespace IxroTix
{
    //压强计  拓展组件
    [Autofac.RegisterAttribute(Singleton = false)]
    class CYaQiangJiCtrlAction : CommonAbilityBase, IYaQiangJiCtrlAction
    {
        public int InitYaQiangJi(string path)
        {
            CYaQiangJiCtrl yaQiangJi = new CYaQiangJiCtrl(GO, path);
            // int.MinValue marks a failed setup, and such a control is not registered. A duplicate
            // ID makes Dictionary.Add throw before InitYaQiangJi runs.
            if (yaQiangJi != null && yaQiangJi.GetID() != int.MinValue)
            {
                YaQiangJiDic.Add(yaQiangJi.GetID(), yaQiangJi);
                yaQiangJi.InitYaQiangJi();

                return yaQiangJi.GetID();
            }
            return int.MinValue;
        }

        public void SetPress(int id, float press)
        {
            // Only fractions from 0 to 1 are accepted. For example, 1.2 is logged and ignored,
            // while an unknown ID is skipped silently.
            if (press < 0 || press > 1)
            {
                Debug.LogError("CYaQiangJiCtrlAction error : press is   going to be between 0 and 1");
                return;
            }

            //这里的press是压强计的百分比
            var item = GetYaQiangJi(id);
            if (item != null)
            {
                item.SetPress(press);
            }
        }

        CYaQiangJiCtrl GetYaQiangJi(int id)
        {
            if (!YaQiangJiDic.ContainsKey(id))
            {
                return null;
            }
            return YaQiangJiDic[id];
        }


        Dictionary<int, CYaQiangJiCtrl> YaQiangJiDic = new Dictionary<int, CYaQiangJiCtrl>();
    }
}
