/*
 * Keeps GUID-to-GameObject entries in one static dictionary that every instance shares. Register
 * overwrites any entry that already has the same GUID.
 */
using System.Collections.Generic;
using UnityEngine;

namespace NDVLab.LabFramework
{
    /// <summary>
    /// 场景物体管理：物体以 guid 登记（实验脚本用 VLabSceneMgr.Register(guid, go)），按 guid 取回
    /// </summary>
    [Autofac.Register(Singleton = true)]
    public class VLabSceneMgr : IVLabSceneMgr
    {
        private static readonly Dictionary<string, GameObject> s_Objects = new Dictionary<string, GameObject>();

        public static void Register(string guid, GameObject go)
        {
            s_Objects[guid] = go;
        }

        public GameObject GetObjectByGuid(string guid)
        {
            GameObject go;
            // A null GUID, an unknown GUID and a destroyed object all give null; the entry for a
            // destroyed object stays in the dictionary.
            return guid != null && s_Objects.TryGetValue(guid, out go) && go ? go : null;
        }
    }
}
