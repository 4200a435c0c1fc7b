/*
 * Attaches a LorentzForce component to the child at path and forwards setup and line-layout
 * settings to it. An empty path attaches nothing, and neither does a path that Find cannot
 * resolve. In both cases force stays null, GetID returns int.MinValue and every other method does
 * nothing, with no log entry.
 */
using UnityEngine;
using VLabGeneralAbility;
namespace IxroTix
{
    class CLorentzForce
    {
        LorentzForce force;
        public CLorentzForce(GameObject obj, string path)
        {

            Transform t = string.IsNullOrEmpty(path) ? null : obj.transform.Find(path);
            if (string.IsNullOrEmpty(path))
            {


            }
            else if (t != null)
            {
                force = t.gameObject.AddComponent<LorentzForce>();
            }
           
        }
        public int GetID()
        {
            if (force == null)
            {
                return int.MinValue;
            }
            return force.GetInstanceID();
        }
        /// <summary>
        /// The inner and outer radii are taken as given, and no ordering between them is checked
        /// here.
        /// </summary>
        public void Init(float innerCircleRadius, float outsideCircleRadius)
        {
            if (force != null)
            {
                force.Init(innerCircleRadius, outsideCircleRadius);
            }
           
        }

        public void SetBendMultiple(float value)
        {
            if (force != null)
            {
                force.SetBendMultiple(value);
            }
          
        }

        /// <summary>
        /// interval is forwarded as is, with no check on its sign or on zero.
        /// </summary>
        public void UpdateLineLayout(float interval)
        {
            if (force != null)
            {
                force.UpdateLineLayout(interval);
            }
            

        }
        public void SetLineOutWard(bool outward)
        {
            if (force != null)
            {
                force.SetLineOutWard(outward);
            }
           
        }

 

        public void SetAllLineEnable(bool state)
        {
            if (force != null)
            {
                force.SetAllLineEnable(state);
            }
           
        }
    }
}
