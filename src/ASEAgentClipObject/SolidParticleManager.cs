/*
 * Turns a given GameObject into a solid drug block by adding a SolidParticle component and
 * initialising it with a drug id, an amount and an art component id, all through one shared
 * instance.
 */
using System;
using UnityEngine;

namespace ASEAgentClipObject
{
    /// <summary>
    /// 固体化学物块的创建
    /// </summary>
    public class SolidParticleManager
    {
        public static SolidParticleManager Instance { get; } = new SolidParticleManager();

        /// <summary>
        /// 使 go 成为药品 drugId、质量 amount 的固体物块，新建美术组件 id
        /// </summary>
        public SolidParticle CreateSolid(GameObject go, int drugId, float amount)
        {
            // With no id supplied, a new Guid string is used, so every call gets a distinct art
            // component id.
            return CreateSolid(go, drugId, amount, Guid.NewGuid().ToString());
        }

        public SolidParticle CreateSolid(GameObject go, int drugId, float amount, string artComponentID)
        {
            SolidParticle solid = go.AddComponent<SolidParticle>();
            solid.Init(drugId, amount, artComponentID);
            return solid;
        }
    }
}
