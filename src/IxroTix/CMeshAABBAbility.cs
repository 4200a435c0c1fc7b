/*
 * Attaches a MeshAABB component to a GameObject, initialises it with a target object, a time step
 * and a callback, and then exposes its instance ID and its bottom Y value.
 */
using System;
using System.IO;
using UnityEngine;
using VLabGeneralAbility;

namespace IxroTix
{
    class CMeshAABBAbility
    {
        private MeshAABB _meshAABB;

        public CMeshAABBAbility(GameObject go, GameObject targetGo, float deltaTime, Action action)
        {
            MeshAABB meshAABB = go.GetComponent<MeshAABB>();
            // A second MeshAABB on the same object is refused by throwing InvalidDataException, so
            // construction fails instead of reusing the existing component.
            if (meshAABB != null)
            {
                throw new InvalidDataException("Componet[MeshAABB] already exist");
            }

            _meshAABB = go.AddComponent<MeshAABB>();
            _meshAABB.Init(deltaTime, targetGo, action);
        }

        public int GetID()
        {
            return _meshAABB.GetInstanceID();
        }

        public float GetBottomY()
        {
            return _meshAABB.GetBottomY();
        }
    }
}
