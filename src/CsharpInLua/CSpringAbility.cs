/*
 * Adds a SpringAbility either to the root or to a direct child found by path, then forwards
 * pressure, release and setup calls to it. When the child is missing, an error is logged and no
 * component is created.
 */
using UnityEngine;
using VLabGeneralAbility;

namespace IxroTix {
/*==============SpringAbility=============*/
public class CSpringAbility {
    private SpringAbility spring;

    public CSpringAbility(GameObject rootObject, string path)
    {
        // A null or empty path puts the component on the root itself; Transform.Find resolves any
        // other path relative to the root.
        if (string.IsNullOrEmpty(path))
        {
            spring = rootObject.AddComponent<SpringAbility>();
        }
        else {
            Transform child = rootObject.transform.Find(path);
            if (child == null)
            {
                Debug.LogError("没有找到子物体");
                return;
            }
            spring = child.gameObject.AddComponent<SpringAbility>();
        }
    }

    public void Init(float maxPressure,Vector3 pullPos,Vector3 hitPos)
    {
        spring.Init(maxPressure, pullPos, hitPos);
    }

    public int GetID()
    {
        // int.MinValue marks a wrapper whose component was never created, so callers can detect a
        // missing child.
        if (spring == null)
            return int.MinValue;
        return spring.GetInstanceID();
    }
    public void SetPressureSpring(float pressure)
    {
        spring.SetPressureSpring(pressure);
    }
    public void SetReleaseSpring()
    {
        spring.SetReleaseSpring();
    }
}

}
