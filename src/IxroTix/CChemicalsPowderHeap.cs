/*
 * Attaches a PowderHeapper component to a child found by path under a root GameObject and drives
 * it with a mass value, a JsonData array and ratios. SetPowderHeapValue only records the mass. The
 * component receives it in SetContent or UpdateContentRatios, each of which applies the mass
 * before sending textures or ratios. UpdateContentRatios reuses the array stored by the last
 * SetContent call, so it should follow that call. LastContent caches a string-to-float dictionary
 * and pushes each assignment on to the component. Destroy removes both the component and its
 * GameObject.
 */
using LitJson;
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using VLabGeneralAbility;

namespace IxroTix
{
    public class CChemicalsPowderHeap
    {
        private PowderHeapper _PowderHeapper;
        private double massValue = 0;
        /// <summary>
        /// Stays null until SetContent stores the caller's array.
        /// </summary>
        private LitJson.JsonData[] JDatas = null;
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
                if (_PowderHeapper)
                {
                    _PowderHeapper.LastContent = value;
                }
            }
        }

        public CChemicalsPowderHeap(GameObject rootGo, string path)
        {
            Transform heapTran = rootGo.transform.Find(path);
            if (heapTran != null)
            {
                if (heapTran.gameObject.GetComponent<PowderHeapper>() != null)
                {
                    throw new InvalidDataException(string.Format("Script fenmo already exist in path: {0}", path));
                }
                _PowderHeapper = heapTran.gameObject.AddComponent<PowderHeapper>();
                // Passes the default value of PowderHeapperType.
                _PowderHeapper.Init(rootGo, default(PowderHeapperType));
            }
            else
            {
                throw new InvalidDataException(string.Format("Path {0} not exist", path));
            }
        }

        public int GetID()
        {
            return _PowderHeapper.GetInstanceID();
        }

        public void Destroy()
        {
            if (_PowderHeapper)
            {
                UnityEngine.Object.Destroy(_PowderHeapper);
                UnityEngine.Object.Destroy(_PowderHeapper.gameObject);
            }
        }

        public void SetPowderHeapValue(double value)
        {
            if (_PowderHeapper != null)
            {
                // Only stores the value, and only while the component exists. The component sees
                // it at the next SetContent or UpdateContentRatios.
                if (massValue != value)
                {
                    massValue = value;
                }
                
            }
        }

        public void SetContent(LitJson.JsonData[] _JDatas, float[] matRatios)
        {
            if (_PowderHeapper != null)
            {
                JDatas = _JDatas;
                // The stored mass is applied before the texture is set.
                _PowderHeapper.SetPowderHeapperValue(massValue);
                _PowderHeapper.SetTexture(JDatas, matRatios);
            }
        }

        public void UpdateContentRatios()
        {
            if (LastContent != null)
            {
                // The ratios follow the dictionary's enumeration order. Their keys are dropped, so
                // this order must match the order of JDatas.
                float[] ratios = new float[LastContent.Count];
                int index = 0;
                foreach (var item in LastContent)
                {
                    // Values below 0.00001 are raised to it. For example, 0 or -0.5 becomes
                    // 0.00001, while 0.3 stays 0.3.
                    ratios[index] = item.Value < 0.00001f ? 0.00001f : item.Value;
                    index++;
                }
                _PowderHeapper.SetPowderHeapperValue(massValue);
                // JDatas is whatever the last SetContent call stored, or null if SetContent was
                // never called.
                _PowderHeapper.UpdateRatios(JDatas, ratios);
            }
        }

    }
}
