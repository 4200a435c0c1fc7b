/*
 * Creates indicator-line objects on the host GameObject and keeps them in a per-instance table
 * under the id each one reports, which is what callers get back. Every later call looks that id up
 * and forwards to the stored object, and does nothing when the id is unknown. SetLine, SetBorder
 * and SetText each turn their arguments into two SetParams calls with fixed slot numbers 0 to 5,
 * passing -1 in the Vector2 component the call does not supply.
 */
using ASETool;
using System.Collections.Generic;
using UnityEngine;
using Autofac;
namespace IxroTix
{
[Autofac.RegisterAttribute(Singleton = false)]
class CIndicatorLineAction : CommonAbilityBase, IIndicatorLineAction, ISRBindEntity
{
    public int CreateIndicatorLine(string _path, int _dir, Vector3 _origin, Vector3 _terminus, Vector3 _rot, int _type = 2)
    {
        CIndicatorLine cia = new CIndicatorLine(this.GO,_path);
        cia.SetSettings(_dir, _origin, _terminus, _rot, _type);
        int _id = cia.GetID();
        // Dictionary.Add throws an ArgumentException if GetID repeats an id already in the table,
        // so ids must be unique per action object.
        this.ilDic.Add(_id, cia);
        return _id;
    }

    public void DisposeObject(int _iid)
    {
        // The object is disposed before its entry is removed, so nothing stays in the table
        // pointing at a released line.
        if (this.ilDic.ContainsKey(_iid)) { this.ilDic[_iid].DisposeObject(); this.ilDic.Remove(_iid); }
    }    

    public void SetActive(int _iid, bool _active)
    {
        if (this.ilDic.ContainsKey(_iid)) this.ilDic[_iid].SetActive(_active);
    }

    public void SetBorder(int _iid, Color _lc, Color _rc, Vector2 _lSize, Vector2 _rSize)
    {
        if (this.ilDic.ContainsKey(_iid))
        {
            this.ilDic[_iid].SetParams(3, _lc, _lSize);
            this.ilDic[_iid].SetParams(4, _rc, _rSize);
        }
    }

    public void SetLine(int _iid, Color _lc, Color _rc ,float _h)
    {
        if (this.ilDic.ContainsKey(_iid))
        {
            // Both sides get the same height _h, with -1 in the first Vector2 component.
            this.ilDic[_iid].SetParams(1, _lc, new Vector2(-1,_h));
            this.ilDic[_iid].SetParams(2, _rc, new Vector2(-1, _h));
        }
    }

    public void SetOrigin(int _iid, Vector3 _origin)
    {
        if (this.ilDic.ContainsKey(_iid)) this.ilDic[_iid].SetOrigin(_origin);
    }

    public void SetRotation(int _iid, Vector3 _r)
    {
        if (this.ilDic.ContainsKey(_iid)) this.ilDic[_iid].SetRotation(_r);
    }

    public void SetTerminus(int _iid, Vector3 _terminus)
    {
        if (this.ilDic.ContainsKey(_iid)) this.ilDic[_iid].SetTerminus(_terminus);
    }

    public void SetText(int _id, Color _c, Color _olColor, float _size, Vector2 _olDist)
    {
        if (this.ilDic.ContainsKey(_id))
        {
            // The font size travels in the x component with -1 in y, the reverse of SetLine's
            // packing.
            this.ilDic[_id].SetParams(0, _c, new Vector2(_size,-1));
            this.ilDic[_id].SetParams(5,_olColor, _olDist);
        }
    }

    protected Dictionary<int, CIndicatorLine> ilDic = new Dictionary<int, CIndicatorLine>();
}
}
