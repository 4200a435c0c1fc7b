/*
 * Tracks bounding-box abilities for child objects of the inherited GO, keyed by the ID each
 * ability reports. Init finds a child by path under GO, builds a CMeshAABBAbility with a step time
 * and callback, and records it unless that ID is already present. GetBottomY answers by ID from
 * that table.
 */
using System.Collections.Generic;

using Autofac;

using ASETool;
using System;
using UnityEngine;

namespace IxroTix
{
    /// <summary>
    /// 
    /// 返回底面y值
    /// 
    /// float CMeshAABBAction.GetBottomY(int id)
    /// int 标识符
    /// </summary>
    [RegisterAttribute(Singleton = false)]
    class CMeshAABBAction : CommonAbilityBase, IMeshAABB, ISRBindEntity
    {
        /// <summary>
        /// Entries are only ever added, never replaced, so an ID seen twice keeps its first
        /// ability.
        /// </summary>
        private Dictionary<int, CMeshAABBAbility> _AABBs = new Dictionary<int, CMeshAABBAbility>();
        
        public float GetBottomY(int id)
        {
            CMeshAABBAbility aabb = null;
            if(_AABBs.TryGetValue(id, out aabb))
            {
                return aabb.GetBottomY(); 
            }
            // An unknown id returns 0f, which reads the same as a real bottom at y = 0.
            return 0f;
        }

        /// <summary>
        /// Uses the found child as both source and target object. Returns int.MaxValue when path
        /// matches no child of GO.
        /// </summary>
        public int Init(string path, float deltaTime, Action callBack)
        {
            Transform tran = GO.transform.Find(path);
            if (tran != null)
            {
                CMeshAABBAbility aabb = new CMeshAABBAbility(tran.gameObject, tran.gameObject, deltaTime, callBack);
                // If the ID is already stored, the new ability is not kept, but its ID is still
                // returned, so GetBottomY will read the earlier one.
                if(!_AABBs.ContainsKey(aabb.GetID()))
                {
                    _AABBs.Add(aabb.GetID(), aabb);
                }
                return aabb.GetID();
            }
            return int.MaxValue;
        }

        /// <summary>
        /// Both path and targetPath must resolve under GO; if either is missing, nothing is created
        /// and int.MaxValue is returned.
        /// </summary>
        public int Init(string path, string targetPath, float deltaTime, Action callBack)
        {
            Transform tran = GO.transform.Find(path);
            Transform ttran = GO.transform.Find(targetPath);
            if (tran != null && ttran != null)
            {
                CMeshAABBAbility aabb = new CMeshAABBAbility(tran.gameObject, ttran.gameObject, deltaTime, callBack);
                if (!_AABBs.ContainsKey(aabb.GetID()))
                {
                    _AABBs.Add(aabb.GetID(), aabb);
                }
                return aabb.GetID();
            }
            return int.MaxValue;
        }

    }
}
