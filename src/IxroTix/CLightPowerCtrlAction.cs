/*
 * Creates light-power objects on the host GameObject and keeps them by the id each one reports,
 * with int.MinValue returned when creation fails. The lookups go through GetPower. An unknown id
 * makes SetMuitPointsCheck do nothing, and makes both lux queries return int.MinValue converted to
 * float (-2147483648). Only GetLightsLux logs an error in that case.
 */
using ASETool;
using System.Collections.Generic;
using UnityEngine;
using Autofac;
namespace IxroTix
{
[Autofac.RegisterAttribute(Singleton = false)]
class CLightPowerCtrlAction : CommonAbilityBase, ILightPowerCtrlAction, ISRBindEntity
{
  
    Dictionary<int, CLightPowerCtrl> PowerList = new Dictionary<int, CLightPowerCtrl>();
    public int CreateLightPower(string path)
    {
        CLightPowerCtrl power = new CLightPowerCtrl(this.GO, path);
        // A creation reporting id int.MinValue is logged and not stored. A valid object is added
        // before Init runs, and a repeated id makes Add throw.
        if (power != null&&power.GetID()!=int.MinValue)
        {
            PowerList.Add(power.GetID(), power);
            power.Init();
            return power.GetID();
        }
        else
        {            
            Debug.LogError("CLightPowerCtrlAction error : create is error");
            return int.MinValue;
        }       
    }

    public void SetMuitPointsCheck(int id, Vector3[] pos)
    {
        CLightPowerCtrl power = GetPower(id);
        if (power != null)
        {
            power.SetMuitPointsCheck(pos);           
        }
    }
    public float GetLightsLux(int id, Vector3 point)
    {
        CLightPowerCtrl power = GetPower(id);
        if (power != null)
        {
           return power.GetLightsLux(point);
        }
        else
        {
            Debug.LogError("CLightPowerCtrlAction error : get power is null form id");
        }
        // int.MinValue is widened to the float -2147483648, which callers must treat as "no such
        // id" rather than a lux value.
        return int.MinValue;
    }

    public float GetLightsLuxByName(int id, Vector3 point, string lightname)
    {
        CLightPowerCtrl power = GetPower(id);
        if (power != null)
        {
            return power.GetLightsLuxByName(point,lightname);
        }
        else
        {
            return int.MinValue;
        }
    }

    /// <summary>
    /// Returns null for an unknown id so the callers above can choose their fallback.
    /// </summary>
    CLightPowerCtrl GetPower(int id)
    {
        if (!PowerList.ContainsKey(id))
        {
            return null;
        }
        return PowerList[id];
    }

        
}
}
