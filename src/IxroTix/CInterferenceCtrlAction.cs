/*
 * Creates interference-control objects on the host GameObject and keeps them by the id each one
 * reports. InitInterference returns that id, or int.MinValue when creation yields the int.MinValue
 * id, and such objects are never stored. Every setter resolves the id through GetInterference and
 * forwards one value to the stored object. An unknown id, including int.MinValue, makes a setter
 * do nothing, so failed creations are silently ignored by later calls.
 */
using ASETool;
using System.Collections.Generic;
using UnityEngine;
using Autofac;
namespace IxroTix
{
[Autofac.RegisterAttribute(Singleton = false)]
class CInterferenceCtrlAction : CommonAbilityBase, IInterferenceCtrlAction, ISRBindEntity
{
   
    /// <summary>
    /// Id to control object, filled only by InitInterference and never emptied in this class.
    /// </summary>
    Dictionary<int, CInterferenceCtrl> InterferenceList = new Dictionary<int, CInterferenceCtrl>();
      

   
    public int InitInterference(string path, int mode, float maxdistance, bool isupdate)
    {
        CInterferenceCtrl temp = new CInterferenceCtrl(this.GO,path);
        // An id of int.MinValue marks a failed creation. It is reported to the caller with the
        // same value and kept out of the table.
        if(temp!=null&&temp.GetID()!=int.MinValue)
        {
            // The entry is stored before InitInterference runs. A repeated id makes Dictionary.Add
            // throw before the new object is initialised.
            InterferenceList.Add(temp.GetID(), temp);
            temp.InitInterference(mode, maxdistance, isupdate);
            return temp.GetID();
        }
        else
        {
            return int.MinValue;
        }
    }

    public void SetFarOffect(int interferenceid, float offect)
    {
        CInterferenceCtrl temp = GetInterference(interferenceid);
        if (temp != null)
        {
            temp.SetFarOffect(offect);
        }
    }

    public void SetInterferenceColor(int interferenceid, UnityEngine.Color color)
    {
        CInterferenceCtrl temp = GetInterference(interferenceid);
        if (temp != null)
        {
            temp.SetInterferenceColor(color);
        }
    }

    public void SetInterferenceRate(int interferenceid, int color)
    {
        CInterferenceCtrl temp = GetInterference(interferenceid);
        if (temp != null)
        {
            temp.SetInterferenceRate(color);
        }
    }

    public void SetInterferenceShowMode(int interferenceid, int mode)
    {
        CInterferenceCtrl temp = GetInterference(interferenceid);
        if (temp != null)
        {
            temp.SetInterferenceShowMode(mode);
        }
    }

    public void SetInterferenceMode(int interferenceid, int mode)
    {
        CInterferenceCtrl temp = GetInterference(interferenceid);
        if (temp != null)
        {
            temp.SetInterferenceMode(mode);
        }
    }

    public void SetInterferenceOffect(int interferenceid, float offect)
    {
        CInterferenceCtrl temp = GetInterference(interferenceid);
        if (temp != null)
        {
            temp.SetInterferenceOffect(offect);
        }
    }

    public void SetInterferenceStrength(int interferenceid, float strength)
    {
        CInterferenceCtrl temp = GetInterference(interferenceid);
        if (temp != null)
        {
            temp.SetInterferenceStrength(strength);
        }
    }

    public void SetProjectorSwitch(int interferenceid, bool isOpen)
    {
        CInterferenceCtrl temp = GetInterference(interferenceid);
        if (temp != null)
        {
            temp.SetProjectorSwitch(isOpen);
        }
    }

    public void SetProjectorSize(int interferenceid, float size)
    {
        CInterferenceCtrl temp = GetInterference(interferenceid);
        if (temp != null)
        {
            temp.SetProjectorSize(size);
        }
    }

    public void UpdateProjectorDirection(int interferenceid)
    {
        CInterferenceCtrl temp = GetInterference(interferenceid);
        if (temp != null)
        {
            temp.UpdateProjectorDirection();
        }
    }

    /// <summary>
    /// Null for an unknown id is what lets each setter skip quietly instead of throwing
    /// KeyNotFoundException.
    /// </summary>
    CInterferenceCtrl GetInterference(int interferenceid)
    {
        if (!InterferenceList.ContainsKey(interferenceid))
        {
            return null;
        }
        return InterferenceList[interferenceid];
    }


  
}
}
