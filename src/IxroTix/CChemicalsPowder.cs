/*
 * Attaches a FenmoWrapper component to a child found by path under a root GameObject and forwards
 * level, content and ratio updates to it. The constructor must succeed before any other call,
 * because it is the only place the component is created. LastContent caches a string-to-float
 * dictionary and pushes each assignment on to the component, and UpdateContentRatios later resends
 * the cached values. Destroy removes both the component and its GameObject.
 */
using LitJson;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using VLabGeneralAbility;
using NDVLab.LabFramework;

namespace IxroTix
{
    public class CChemicalsPowder
    {

        private FenmoWrapper _FenmoWrapper;

        private Dictionary<string, float> _cacheContent = null;
        // 这里是历法化学反应引擎传出的结果
        public Dictionary<string, float> LastContent
        {
            get
            {
                return _cacheContent;
            }
            set
            {
                _cacheContent = value;
                // Unity's bool conversion is false for an unassigned or destroyed component, so
                // after Destroy this setter only updates the cache.
                if (_FenmoWrapper)
                {
                    _FenmoWrapper.LastContent = value;
                }
            }
        }

        public CChemicalsPowder(GameObject rootGo, string path)
        {
            Transform powderTran = rootGo.transform.Find(path);
            if (powderTran != null)
            {
                // A second CChemicalsPowder on the same path throws here, because the first one
                // already added the component.
                if (powderTran.gameObject.GetComponent<FenmoWrapper>() != null)
                {
                    throw new InvalidDataException(string.Format("Script fenmo already exist in path: {0}", path));
                }
                _FenmoWrapper = powderTran.gameObject.AddComponent<FenmoWrapper>();
                _FenmoWrapper.Init(rootGo);
            }
            else
            {
                throw new InvalidDataException(string.Format("Path {0} not exist", path));
            }
        }

        public int GetID()
        {
            // This is the component's instance ID, not its GameObject's.
            return _FenmoWrapper.GetInstanceID();
        }

        public void SetLevel(float level)
        {
            if (_FenmoWrapper != null)
                _FenmoWrapper.SetLevel(level);
        }

        public void SetContent(JsonData[] JDatas, float[] matRatios)
        {
            if (_FenmoWrapper != null)
                _FenmoWrapper.SetContent(JDatas, matRatios);
        }

        public void UpdateContentRatios()
        {
            // A null cache makes this a no-op; otherwise only the values go on, in the
            // dictionary's enumeration order, without their keys.
            if (LastContent != null)
            {
                _FenmoWrapper.UpdateContentRatios(LastContent.Values.ToList());
            }
        }

        public void Destroy()
        {
            if (_FenmoWrapper)
            {
                // Object.Destroy is deferred to the end of the frame, so reading gameObject on the
                // next line still works.
                UnityEngine.Object.Destroy(_FenmoWrapper);
                UnityEngine.Object.Destroy(_FenmoWrapper.gameObject);
            }
        }
    }
}
