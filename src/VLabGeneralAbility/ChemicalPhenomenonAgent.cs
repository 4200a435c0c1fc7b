/*
 * Keeps a table of particle-emitter phenomena keyed by the instance ID of the GameObject created
 * for each one under a named child transform. CreatePhenomenon builds the emitter, starts it and
 * registers it, then merges the initial data. UpdatePhenomenon and DestoryPhenomenon later find it
 * by the returned ID. Data accumulates through Apply, which reads the position keys from the
 * merged set, so a key left out of a later update keeps its earlier value. EmitEvent writes one
 * argument into every registered phenomenon's event table without touching the emitters.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 化学现象管理：每个现象是路径下子物体上的一个发射器（如 7 = 气泡），按 id 创建、更新、销毁
    /// </summary>
    public class ChemicalPhenomenonAgent : MonoBehaviour
    {
        /// <summary>
        /// 一个现象：类型、数据、发射器，以及收到的事件参数（如 "LiquidVolume"：气泡跟随的液体）
        /// </summary>
        public class Phenomenon
        {
            public int Type;
            public Dictionary<string, string> Data;
            public ParticleSystem Emitter;
            /// <summary>
            /// Each event name keeps only its latest argument, because EmitEvent overwrites by
            /// name.
            /// </summary>
            public Dictionary<string, object> Events = new Dictionary<string, object>();
        }

        private readonly Dictionary<int, Phenomenon> _phenomena = new Dictionary<int, Phenomenon>();

        public IDictionary<int, Phenomenon> Phenomena { get { return _phenomena; } }

        public static ChemicalPhenomenonAgent GetAgent(GameObject go)
        {
            // Reuses an agent already on the object, so repeated calls share one phenomenon table;
            // a new one is added only when none is present.
            return go.GetComponent<ChemicalPhenomenonAgent>() ?? go.AddComponent<ChemicalPhenomenonAgent>();
        }

        /// <summary>
        /// 在 path 子物体下创建现象，返回 id；找不到子物体时返回 0
        /// </summary>
        public int CreatePhenomenon(string path, int type, Dictionary<string, string> data)
        {
            Transform parent = transform.Find(path);
            if (parent == null)
            {
                Debug.LogError("ChemicalPhenomenonAgent: no child " + path);
                return 0;
            }
            GameObject go = new GameObject("Phenomenon" + type);
            go.transform.SetParent(parent, false);
            // Data starts as a new empty dictionary and Apply copies the caller's entries into it,
            // so later edits to the caller's dictionary do not reach the phenomenon.
            var p = new Phenomenon { Type = type, Data = new Dictionary<string, string>(), Emitter = go.AddComponent<ParticleSystem>() };
            p.Emitter.Play();
            // The key is the emitter GameObject's instance ID, which is also the handle returned
            // to the caller.
            _phenomena[go.GetInstanceID()] = p;
            Apply(p, data);
            return go.GetInstanceID();
        }

        public bool UpdatePhenomenon(int id, Dictionary<string, string> data)
        {
            Phenomenon p;
            if (!_phenomena.TryGetValue(id, out p))
            {
                return false;
            }
            Apply(p, data);
            return true;
        }

        public bool DestoryPhenomenon(int id)
        {
            Phenomenon p;
            if (!_phenomena.TryGetValue(id, out p))
            {
                return false;
            }
            // The entry is removed before the object is destroyed, so HasPhenomenon and
            // UpdatePhenomenon fail at once even though Unity defers Destroy to the end of the
            // frame.
            _phenomena.Remove(id);
            Destroy(p.Emitter.gameObject);
            return true;
        }

        public int CountPhenomenon(int type)
        {
            // Scans every phenomenon and counts only those of the given type.
            return _phenomena.Values.Count(p => p.Type == type);
        }

        public bool HasPhenomenon(int id)
        {
            return _phenomena.ContainsKey(id);
        }

        public void EmitEvent(string name, object arg)
        {
            foreach (var p in _phenomena.Values)
            {
                p.Events[name] = arg;
            }
        }

        // 合并数据：positionX/Y/Z 为发射器在液体网格本地空间的位置；"Destroy" 停止发射
        private static void Apply(Phenomenon p, Dictionary<string, string> data)
        {
            foreach (var kv in data)
            {
                p.Data[kv.Key] = kv.Value;
            }
            Transform t = p.Emitter.transform;
            // Each axis falls back to its current local coordinate when its key is missing or
            // unparsable; e.g. data {positionY: "0.2"} on an emitter at (1,0,0) moves it to
            // (1,0.2,0).
            t.localPosition = new Vector3(Number(p.Data, "positionX", t.localPosition.x), Number(p.Data, "positionY", t.localPosition.y), Number(p.Data, "positionZ", t.localPosition.z));
            // Checks the incoming data rather than the merged data, so a Destroy key stops the
            // emitter only on the call that carries it, although the key itself stays in Data.
            if (data.ContainsKey("Destroy"))
            {
                p.Emitter.Stop();
            }
        }

        private static float Number(Dictionary<string, string> data, string key, float otherwise)
        {
            string s;
            float v;
            // The invariant culture makes "1.5" parse the same under locales that use a comma
            // decimal separator; a failed parse yields the fallback.
            return data.TryGetValue(key, out s) && float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : otherwise;
        }
    }
}
