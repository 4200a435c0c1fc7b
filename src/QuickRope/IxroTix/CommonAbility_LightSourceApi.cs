/*
 * Wraps one LightSourceCtrl component so callers can create and drive a light through plain method
 * calls. When path is null or empty, the constructor targets the given object; otherwise it
 * targets the child that Transform.Find returns. It attaches a new LightSourceCtrl there only if
 * none exists yet. Every later method first checks that a component was attached. If none was, it
 * logs an error and returns, so a failed construction leads to logged no-ops rather than
 * exceptions.
 */
using LitJson;
using UnityEngine;
using VLabGeneralAbility;
namespace IxroTix
{
    public class CLightSourceCtrl
    {
        /// <summary>
        /// Stays null when the constructor refuses to attach a component, and every method below
        /// tests it before forwarding.
        /// </summary>
        LightSourceCtrl source;
        public CLightSourceCtrl(GameObject obj,string path)
        {
            // Find is skipped for an empty path, so t is null in that case and is only read in the
            // else branch below.
            Transform t = string.IsNullOrEmpty(path) ? null : obj.transform.Find(path);
            // A second LightSourceCtrl is refused on the same object, and the existing one is not
            // adopted, so source remains null.
            if (string.IsNullOrEmpty(path))
            {
                if (obj.GetComponent<LightSourceCtrl>() != null)
                {
                    Debug.LogError("CLightSourceCtrl error : LightSourceCtrl is Already One");
                    return;
                }
                else
                {
                    source = obj.AddComponent<LightSourceCtrl>();
                }
                   
            }
            else
            {
                // A path that Find cannot resolve also leaves source null, so later calls only
                // log.
                if (t == null)
                {
                    Debug.LogError("CLightSourceCtrl error : path is error  and  GameObject is null");
                    return;
                }
                   
                else
                {
                    if (t.GetComponent<LightSourceCtrl>() != null)
                    {
                        Debug.LogError("CLightSourceCtrl error : LightSourceCtrl is Already One");
                        return;
                    }
                    else
                    {
                        source = t.gameObject.AddComponent<LightSourceCtrl>();
                    }
                }
                   
            }
        }
        /// <summary>
        /// Returns the Unity instance ID of the attached component. When nothing was attached it
        /// returns int.MinValue, so callers can tell a failed wrapper apart.
        /// </summary>
        public int GetID()
        {
            if (source == null)
            {
                Debug.LogError("CLightSourceCtrl  error :  source is null ");
                return int.MinValue;
            }
            return source.GetInstanceID();
        }
        /// <summary>
        /// Forwarded unchanged, and the wrapper enforces no order between Init and the setters.
        /// </summary>
        public void Init()
        {
            if (source == null)
            {
                Debug.LogError("CLightSourceCtrl  error :  source is null ");
                return;
            }
            source.Init();
        }
        public void SetLightOn(bool isLightOn)
        {
            if (source == null)
            {
                Debug.LogError("CLightSourceCtrl  error :  source is null ");
                return;
            }
            source.SetLightOn(isLightOn);
        }
        public void SetRange(float range)
        {
            if (source == null)
            {
                Debug.LogError("CLightSourceCtrl  error :  source is null ");
                return;
            }
            source.SetRange(range);
        }
        public void SetSpotAngle(float angle)
        {
            if (source == null)
            {
                Debug.LogError("CLightSourceCtrl  error :  source is null ");
                return;
            }
            source.SetSpotAngle(angle);
        }
        public void SetLightIntensity(float lightIntensity)
        {
            if (source == null)
            {
                Debug.LogError("CLightSourceCtrl  error :  source is null ");
                return;
            }
            source.SetLightIntensity(lightIntensity);
        }
        public void SetLightType(int lightType)
        {
            if (source == null)
            {
                Debug.LogError("CLightSourceCtrl  error :  source is null ");
                return;
            }
            source.SetLightType(lightType);
        }
        /// <summary>
        /// Passes the array reference straight through, with no check here for null or empty.
        /// </summary>
        public void SetMuitPointsCheck(Vector3[] pos)
        {
            if (source == null)
            {
                Debug.LogError("CLightSourceCtrl  error :  source is null ");
                return;
            }
            source.SetMuitPointsCheck(pos);
        }
    }
}
