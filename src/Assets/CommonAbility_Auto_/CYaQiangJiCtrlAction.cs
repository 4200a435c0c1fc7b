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
            CYaQiangJiCtrl skin = new CYaQiangJiCtrl(GO, path);
            if (skin != null && skin.GetID() != int.MinValue)
            {
                SkinList.Add(skin.GetID(), skin);
                skin.InitYaQiangJi();

                return skin.GetID();
            }
            return int.MinValue;
        }

        public void SetPress(int id, float press)
        {
            if (press < 0 || press > 1)
            {
                Debug.LogError("CYaQiangJiCtrlAction error : press is   going to be between 0 and 1");
                return;
            }

            //这里的press是压强计的百分比
            var item = GetSkin(id);
            if (item != null)
            {
                item.SetPress(press);
            }
        }

        CYaQiangJiCtrl GetSkin(int id)
        {
            if (!SkinList.ContainsKey(id))
            {
                return null;
            }
            return SkinList[id];
        }


        Dictionary<int, CYaQiangJiCtrl> SkinList = new Dictionary<int, CYaQiangJiCtrl>();
    }
}
