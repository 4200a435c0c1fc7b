/*
 * Attaches a single LiquidDataAdaptation component to an object or to the child at path. It
 * forwards initialisation, JSON-driven configuration, level changes and teardown to that
 * component. It refuses to add a second component where one already exists, and every method logs
 * and returns when no component is held. After Destroy, every call falls into that logged no-op
 * path.
 */
using LitJson;
using UnityEngine;
using VLabGeneralAbility;

namespace IxroTix
{
    public class CLiquidDataAdaptation
    {
        VLabGeneralAbility.LiquidDataAdaptation liq;

        /// <summary>
        /// Exposes the raw component, which compares equal to null if construction failed or after
        /// Destroy.
        /// </summary>
        public VLabGeneralAbility.LiquidDataAdaptation Liquid
        {
            get { return liq; }
        }
        public CLiquidDataAdaptation(GameObject obj, string path)
        {
            Transform t = string.IsNullOrEmpty(path) ? null : obj.transform.Find(path);
            if (string.IsNullOrEmpty(path))
            {
                if (obj.GetComponent<VLabGeneralAbility.LiquidDataAdaptation>() != null)
                {
                    Debug.LogError("CLiquidDataAdaptation error : LiquidDataAdaptation is Already One");
                    return;
                }
                else
                {
                    liq = obj.AddComponent<VLabGeneralAbility.LiquidDataAdaptation>();
                }

            }
            else
            {
                if (t == null)
                {
                    Debug.LogError("CLiquidDataAdaptation error : path is error  and  GameObject is null");
                    return;
                }

                else
                {
                    if (t.GetComponent<VLabGeneralAbility.LiquidDataAdaptation>() != null)
                    {
                        Debug.LogError("CLiquidDataAdaptation error : LiquidDataAdaptation is Already One");
                        return;
                    }
                    else
                    {
                        liq = t.gameObject.AddComponent<VLabGeneralAbility.LiquidDataAdaptation>();
                    }
                }

            }
        }
        public int GetID()
        {
            if (liq == null)
            {
                Debug.LogError("CLiquidDataAdaptation  error :  liq is null ");
                return int.MinValue;
            }
            return liq.GetInstanceID();
        }
        /// <summary>
        /// Two Init overloads exist: this one passes a container type code through unchanged, and
        /// the other calls the component's parameterless Init.
        /// </summary>
        public void Init(int containerType) 
        {
            if (liq == null)
            {
                Debug.LogError("CLiquidDataAdaptation  error :  liq is null ");
                return;
            }
            liq.Init(containerType);
        }
        public void Init()
        {
            if (liq == null)
            {
                Debug.LogError("CLiquidDataAdaptation  error :  liq is null ");
                return;
            }
           
            liq.Init();
        }
        /// <summary>
        /// The LitJson data is forwarded as is, and its content is not checked here.
        /// </summary>
        public void LiquidAdaptation(JsonData data)
        {
            if (liq == null)
            {
                Debug.LogError("CLiquidDataAdaptation  error :  liq is null ");
                return;
            }
            liq.LiquidAdaptation(data);
        }
        public void Destroy()
        {
            if (liq == null)
            {
                Debug.LogError("LiquidDataAdaptation  error :  liq is null ");
                return;
            }
            // Lets the component run its own cleanup first, then removes it at once with
            // DestroyImmediate. Afterwards liq still references the destroyed object, but Unity's
            // overloaded equality reports it as null, so later calls log and return.
            liq.Destroy();
            GameObject.DestroyImmediate(liq);
        }

        public void SetLiquidLevel(float level)
        {
            if (liq == null)
            {
                Debug.LogError("LiquidDataAdaptation  error :  liq is null ");
                return;
            }
            liq.SetLiquidLevel(level);
        }
    }
}
