/*
 * Creates skinned-mesh abilities keyed by the ID each one reports and forwards blend shape changes
 * to them. InitSkinnedMesh must run first, and it returns int.MinValue when the ability reports
 * that ID.
 */
namespace IxroTix
{
    using System.Collections.Generic;
    using ASETool;
    using Autofac;
    using UnityEngine;
    [RegisterAttribute(Singleton = false)]
    internal class CSkinnerdMeshAbilityAction : CommonAbilityBase, ISkinnerdMeshAbilityAction
    {
        private Dictionary<int, CSkinnerdMeshAbility> SkinList = new Dictionary<int, CSkinnerdMeshAbility>();

        public int InitSkinnedMesh(string path)
        {
            CSkinnerdMeshAbility info = new CSkinnerdMeshAbility(GO, path);
            if (info != null && info.GetID() != int.MinValue)
            {
                // The ability is stored before InitSkinnedMesh runs, and Add throws on a repeated
                // ID.
                this.SkinList.Add(info.GetID(), info);
                info.InitSkinnedMesh();
                return info.GetID();
            }
            return int.MinValue;
        }

        public void SetBlendShapes(int id, int index, float value)
        {
            // An unknown ID makes this call do nothing.
            CSkinnerdMeshAbility skin = this.GetSkin(id);
            if (skin != null)
            {
                skin.SetBlendShapes(index, value);
            }
        }

        private CSkinnerdMeshAbility GetSkin(int id)
        {
            if (!this.SkinList.ContainsKey(id))
            {
                return null;
            }
            return this.SkinList[id];
        }
    }
}
