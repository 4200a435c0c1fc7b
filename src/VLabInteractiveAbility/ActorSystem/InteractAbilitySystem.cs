/*
 * Loads one JSON config of abilities and keeps one Actor per GameObject in a static dictionary.
 * InitConfig must succeed before AddInteractAbility. That call creates the actor on first use and
 * merges the named ability into it. SetInteractAttrbute and GetActor only find objects that have
 * already received an ability. AddInteractCollider does not touch the actor table; it sizes a
 * collider from a child's renderer bounds.
 */
using System.Collections.Generic;
using System.IO;
using LitJson;
using UnityEngine;

namespace VLabInteractiveAbility.ActorSystem
{
    /// <summary>
    /// 交互能力系统：从 JSON 配置读入各能力（能力名 → {"attrs": 默认属性, "states": 状态名 → {"attr", "op", "value"}}），
    /// 给物体加能力（每个物体一个 actor）、加交互碰撞体、设属性
    /// </summary>
    public class InteractAbilitySystem
    {
        public static InteractAbilitySystem Instance { get; } = new InteractAbilitySystem();

        /// <summary>
        /// The dictionary is static so that GetActor works without the instance. Entries are keyed
        /// by GameObject reference.
        /// </summary>
        private static readonly Dictionary<GameObject, Actor> s_Actors = new Dictionary<GameObject, Actor>();
        private JsonData _config;

        public bool InitConfig(string path)
        {
            if (!File.Exists(path))
            {
                Debug.LogWarning("InteractAbilitySystem : no config file " + path);
                return false;
            }
            // Text that is not valid JSON throws instead of returning false. A second call
            // replaces the config, and actors keep the values they already got.
            _config = JsonMapper.ToObject(File.ReadAllText(path));
            return true;
        }

        public bool AddInteractAbility(GameObject go, string name)
        {
            if (_config == null || !_config.Keys.Contains(name))
            {
                Debug.LogWarning("InteractAbilitySystem : no ability " + name + " in the config");
                return false;
            }
            // The same object gets the same actor each time, so abilities stack on it.
            if (!s_Actors.TryGetValue(go, out Actor actor))
            {
                actor = new Actor();
                s_Actors[go] = actor;
            }
            actor.AddAbility(_config[name]);
            return true;
        }

        /// <summary>给 path 处的子物体加 box/sphere/capsule/mesh 碰撞体，大小取自它的 Renderer 包围盒</summary>
        public bool AddInteractCollider(GameObject go, string path, string type)
        {
            // A path such as "a/b" is searched under go. An empty path means go itself.
            Transform t = string.IsNullOrEmpty(path) ? go.transform : go.transform.Find(path);
            if (t == null)
            {
                Debug.LogWarning("InteractAbilitySystem : no child " + path);
                return false;
            }
            Renderer r = t.GetComponent<Renderer>();
            // Without a renderer the world box equals lossyScale, which later works out to local
            // size 1 on each axis.
            Bounds b = r == null ? new Bounds(t.position, t.lossyScale) : r.bounds;
            Vector3 s = t.lossyScale, center = t.InverseTransformPoint(b.center);
            // Renderer.bounds is a world axis-aligned box, so a rotated child is sized from that
            // box. Example: bounds size (4, 2, 2) with scale (2, 2, 2) gives local size (2, 1, 1).
            Vector3 size = new Vector3(b.size.x / s.x, b.size.y / s.y, b.size.z / s.z);
            switch (type)
            {
                case "box":
                    // Each call adds a new collider, so calling again stacks colliders.
                    BoxCollider box = t.gameObject.AddComponent<BoxCollider>();
                    box.center = center;
                    box.size = size;
                    return true;
                case "sphere":
                    SphereCollider sphere = t.gameObject.AddComponent<SphereCollider>();
                    sphere.center = center;
                    // Example: size (2, 1, 1) gives radius 1.
                    sphere.radius = Mathf.Max(size.x, Mathf.Max(size.y, size.z)) / 2;
                    return true;
                case "capsule":
                    CapsuleCollider capsule = t.gameObject.AddComponent<CapsuleCollider>();
                    capsule.center = center;
                    // The capsule keeps its default Y direction. Height comes from size.y and the
                    // radius from half the larger of x and z.
                    capsule.height = size.y;
                    capsule.radius = Mathf.Max(size.x, size.z) / 2;
                    return true;
                case "mesh":
                    MeshFilter mf = t.GetComponent<MeshFilter>();
                    // With no MeshFilter the collider gets a null mesh and the call still returns
                    // true.
                    t.gameObject.AddComponent<MeshCollider>().sharedMesh = mf == null ? null : mf.sharedMesh;
                    return true;
            }
            Debug.LogWarning("InteractAbilitySystem : unknown collider type " + type);
            return false;
        }

        public bool SetInteractAttrbute(GameObject go, string name, object val)
        {
            IActor actor = GetActor(go);
            // Returns false when the object never received an ability.
            if (actor == null)
                return false;
            actor.SetAttr(name, val);
            return true;
        }

        public static IActor GetActor(GameObject go)
        {
            return s_Actors.TryGetValue(go, out Actor actor) ? actor : null;
        }
    }
}
