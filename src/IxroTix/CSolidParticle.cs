/*
 * Owns one solid particle that SolidParticleManager creates on the bound object. It forwards
 * container binding, transfers, value-change callbacks, bullet settings and pickup to that
 * particle. Containers are given as scene guids and resolved to Container components through the
 * scene manager. Init must succeed before any other member is called, since every other member
 * uses the stored particle.
 */
using System;
using ASETool;
using ASEAgentClipObject;
using VLabGeneralAbility;
using Autofac;
using UnityEngine;
using NDVLab.LabFramework;

namespace IxroTix
{
    [RegisterAttribute(Singleton = false)]
    class CSolidParticle
        : CommonAbilityBase, ISolidParticle, ISRBindEntity
    {
        /// <summary>
        /// Set once by a successful Init and never replaced.
        /// </summary>
        SolidParticle _obj;

        public bool Init(int drugId, float amount, string artComponentID)
        {
            // A second Init returns false and keeps the first particle; Init also returns false
            // when the manager returns null.
            if (null != _obj)
            {
                return false;
            }

            // A null or empty artComponentID selects the overload without it.
            if(string.IsNullOrEmpty(artComponentID))
            {
                _obj = SolidParticleManager.Instance.CreateSolid(GO, drugId, amount);
            }
            else
            {
                _obj = SolidParticleManager.Instance.CreateSolid(GO, drugId, amount, artComponentID);
            }

            if(null == _obj)
            {
                return false;
            }

            return true;
        }

        public string GetArtComponentID()
        {
            return _obj.GetArtComponentID();
        }

        public bool BindContainer(string guid)
        {
            return _obj.BindContainer(GetContaier(guid));
        }

        public bool BindTransToContainer(string containerGuid, string transToContainerGuid)
        {
            // An empty target guid passes null as the transfer container instead of looking one
            // up.
            return _obj.BindTransToContainer(GetContaier(containerGuid),
                string.IsNullOrEmpty(transToContainerGuid) ? null : GetContaier(transToContainerGuid));
        }

        public bool RegisterMassAction(Action<float> action, float step)
        {
            return _obj.RegisterMassAction(action, step); ;
        }

        public bool RegisterTemperatureAction(Action<float> action, float step)
        {
            return _obj.RegisterTemperatureAction(action, step);
        }

        public bool RegisterElectricPotentialAction(Action<float> action, float step)
        {
            return _obj.RegisterElectricPotentialAction(action, step);
        }

        public bool TransToContainer(string guid) {
            // The guid is passed on together with the resolved container.
            return _obj.TransToContainer(GetContaier(guid), guid);
        }

        public void Destroy()
        {
            _obj.Destroy();
        }

        public bool InitBullet(string path,string _guid) {
            return _obj.InitBullet(path,_guid);
        }

        public bool SetBulletActive(bool input) {
            return _obj.SetBulletActive(input);
        }

        public void PickUpSoild() {
            _obj.PickUpSoild();
        }
        /// <summary>
        /// Resolves the scene manager on every call. A missing manager, object or component yields
        /// null with a warning, and that null is handed to the particle.
        /// </summary>
        private Container GetContaier(string guid)
        {
            IVLabSceneMgr mgr = DependencyInjection.Container.Resolve<IVLabSceneMgr>();
            GameObject go = mgr?.GetObjectByGuid(guid);
            Container container = go?.GetComponent<Container>();
            if (null == container)
            {
                Debug.LogWarning("BindContainer fail, no found the container");
            }
            return container;
        }

       

        public void TransToContainerCallback(Action<string> _action)
        {
            _obj.TransToContainerCallback(_action);
        }
    }
}
