/*
 * Manages adsorption helpers (CChildAdsorb) for child paths of the host GameObject, each stored
 * under the entity id followed by the path, for example 42 and "Arm/Tip" giving "42Arm/Tip".
 * Create must come first. It records the entity id that every other method uses to rebuild the
 * key, and it is the only place helpers are added. The remaining methods rebuild the key from the
 * current entityID and forward their arguments to the helper found there. They do nothing, or
 * return false, when no helper exists. Calling Create with a different entity id changes the
 * prefix for all later lookups, so helpers stored under the old prefix are no longer reachable.
 */
using System;
using ASETool;
using System.Collections.Generic;
using UnityEngine;
using Autofac;
namespace IxroTix
{
[Autofac.RegisterAttribute(Singleton = false)]
class ChildAdsorbAction : CommonAbilityBase, IChildAdsorbAction, ISRBindEntity
{
	/// <summary>
	/// Zero until Create runs, so calls made before it build keys that start with "0" and find
	/// nothing.
	/// </summary>
	private ulong entityID;

	/// <summary>
	/// entityID is overwritten even when the key already exists, which moves all later lookups to
	/// the new id's prefix.
	/// </summary>
	public bool Create(ulong _entityId, string _path, string _typeName)
    {
        this.entityID = _entityId;
        string key = new System.Text.StringBuilder(entityID.ToString()).Append(_path).ToString();
        // An existing key is left alone: no new helper is built and its Create is not called
        // again.
        if (!this.caDic.ContainsKey(key))
        {
            CChildAdsorb cca = new CChildAdsorb(this.GO, _path);
            cca.Create(this.entityID, _path, _typeName);
            this.caDic.Add(key, cca);
            return cca!=null;
        }
        else
        {
            return this.caDic[key] != null;
        }
    }	

    /// <summary>
    /// The three Init overloads forward different parameter sets to the helper. This one and the
    /// last pass Camera.main, which is null when the scene has no camera tagged MainCamera.
    /// </summary>
    public void Init(string _path, string[] _parents, string _detetcTag = "", int _detectMode = 0, int _effect = 0, float _df = 0.5f, bool _needCUS = true)
    {
        string key = new System.Text.StringBuilder(entityID.ToString()).Append(_path).ToString();
        if (this.caDic.ContainsKey(key))
        {
            this.caDic[key].Init(_parents, Camera.main, _detetcTag, _detectMode, _effect, _df, _needCUS);
        }
    }
    public void Init(string _path, string[] _parents, Vector3 _centerOffset, float _adsorb3DDistance, String _detetcTag = "", Int32 _effect = 0, bool _ncus = true)
    {
        string key = new System.Text.StringBuilder(entityID.ToString()).Append(_path).ToString();
        if (this.caDic.ContainsKey(key))
        {
            this.caDic[key].Init(_parents, _centerOffset, _adsorb3DDistance, _detetcTag, _effect, _ncus);
        }
    }

    public void Init(string _path, string[] _parents, Int32 _effect, float _df, float _max_dist, float _min_dist, float _max_Angle, float _min_angle, string _adsorbTag)
    {
        string key = new System.Text.StringBuilder(entityID.ToString()).Append(_path).ToString();
        if (this.caDic.ContainsKey(key))
        {
            this.caDic[key].Init(_parents, Camera.main, _effect, _df, _max_dist, _min_dist, _max_Angle, _min_angle, _adsorbTag);
        }
    }

    public void SetGHostMat(string _path, int index)
    {
        string key = new System.Text.StringBuilder(entityID.ToString()).Append(_path).ToString();
        if (this.caDic.ContainsKey(key))
        {
            this.caDic[key].SetGHostMat(index);
        }
    }

    public void SetGHostPath(string _path, String hostpath)
    {
        string key = new System.Text.StringBuilder(entityID.ToString()).Append(_path).ToString();
        if (this.caDic.ContainsKey(key))
        {
            // The host object goes along with hostpath, so the helper resolves the path against
            // this.GO.
            this.caDic[key].SetGHostPath(this.GO,hostpath);
        }
    }

    public void ChildDetecting(string _path, bool _detecting)
    {
        string key = new System.Text.StringBuilder(entityID.ToString()).Append(_path).ToString();
        if (this.caDic.ContainsKey(key))
        {
            this.caDic[key].ChildDetecting(_detecting);
        }
    }

    public void SetDetectFrequency(string _path, float _frequency)
    {
        string key = new System.Text.StringBuilder(entityID.ToString()).Append(_path).ToString();
        if (this.caDic.ContainsKey(key))
        {
            this.caDic[key].SetDetectFrequency(_frequency);
        }
    }

    public void SetBoxColliderDetectParams(string _path, Vector3 _centerOffest, Vector3 _halfExtents, float _maxDistance, int _maxLayer, Vector3 _euler = default(Vector3))
    {
        string key = new System.Text.StringBuilder(entityID.ToString()).Append(_path).ToString();
        if (this.caDic.ContainsKey(key))
        {
            this.caDic[key].SetBoxColliderDetectParams(_centerOffest, _halfExtents,_maxDistance,_maxLayer,_euler);
        }
    }

    public void SetSphereColliderDetectParams(string _path, float _radius, Vector3 _centerOffset, float _maxDistance, int _maxLayer)
    {
        string key = new System.Text.StringBuilder(entityID.ToString()).Append(_path).ToString();
        if (this.caDic.ContainsKey(key))
        {
            this.caDic[key].SetSphereColliderDetectParams(_radius,_centerOffset,_maxDistance,_maxLayer);
        }
    }

    public void RemoveAdsorption(string _path)
    {
        string key = new System.Text.StringBuilder(entityID.ToString()).Append(_path).ToString();
        if (this.caDic.ContainsKey(key))
        {
            this.caDic[key].RemoveAdsorption();
        }
    }

    public void WillDestroy(string _path)
    {
        string key = new System.Text.StringBuilder(entityID.ToString()).Append(_path).ToString();
        if (this.caDic.ContainsKey(key))
        {
            this.caDic[key].WillDestroy();
        }
    }


    public void AddActionListener(string _path, int _type, Action<List<object>> _action)
    {
        string key = new System.Text.StringBuilder(entityID.ToString()).Append(_path).ToString();
        if (this.caDic.ContainsKey(key))
        {
            this.caDic[key].AddActionListener(_type, _action);
        }
    }

    /// <summary>
    /// False when this path has no helper, or when either entity's GameObject is null. Unity's ==
    /// also treats destroyed objects as null here. Otherwise the helper compares the two transforms
    /// and paths.
    /// </summary>
    public bool IsAdsorbRelation(string _path, ulong _entityID_1, string _path_1, ulong _entityID_2, string _path_2)
    {
        string key = new System.Text.StringBuilder(entityID.ToString()).Append(_path).ToString();
        if (!this.caDic.ContainsKey(key)) return false;
        // Entity ids are resolved through EntityMgr to their agent objects so that the helper
        // receives transforms rather than ids.
        GameObject H1 = EntityMgr.GetAgentById(_entityID_1).agentObj;
        GameObject H2 = EntityMgr.GetAgentById(_entityID_2).agentObj;
        if (H1 == null||H2==null)
        {
            return false;
        }
        return this.caDic[key].IsAdsorbRelation(H1.transform, _path_1, H2.transform, _path_2);
    }

    /// <summary>
    /// False when no helper exists for the path; otherwise the helper's own result is returned.
    /// </summary>
    public bool SetPriority(string _path,Dictionary<string,int> priorities)
    {
        string key = new System.Text.StringBuilder(entityID.ToString()).Append(_path).ToString();
        if (!this.caDic.ContainsKey(key)) return false;
        return this.caDic[key].SetPriority(priorities);
    }

    /// <summary>
    /// Keys are the entity id string followed by the path, with no separator between them.
    /// </summary>
    private Dictionary<string, CChildAdsorb> caDic = new Dictionary<string, CChildAdsorb>();
}
}
