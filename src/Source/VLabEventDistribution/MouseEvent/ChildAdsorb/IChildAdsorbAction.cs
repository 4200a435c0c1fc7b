/*
 * Declares adsorption keyed by path for an entity. Create binds it with a type name, and one of
 * three Init overloads configures it from a path and a parent list. Box or sphere detection,
 * frequency, priorities and listeners refine it further, and every member takes a _path.
 */
using ASETool;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace IxroTix
{

    public interface IChildAdsorbAction : ISRBindEntity
    {
        bool Create(ulong _entityId, string _path, string _typeName);
        /// <summary>
        /// Defaults are detect mode and effect 0, _df 0.5 and _needCUS true.
        /// </summary>
        void Init(string _path, string[] _parents, string _detetcTag = "", int _detectMode = 0, int _effect = 0, float _df = 0.5F, bool _needCUS = true);

        /// <summary>
        /// Takes a center offset and a 3D adsorb distance in place of the detect mode and _df.
        /// </summary>
        void Init(string _path, string[] _parents, Vector3 _centerOffset, float _adsorb3DDistance, string _detetcTag = "", int _effect = 0, bool _ncus = true);

        /// <summary>
        /// Has no defaults and takes minimum and maximum distance and angle bounds, plus an adsorb
        /// tag.
        /// </summary>
        void Init(string _path, string[] _ps, int _effect, float _df, float _max_dist, float _min_dist, float _max_Angle, float _min_angle, string _adsorbTag);

        void SetGHostMat(string _path, int index);

        void SetGHostPath(string _path, string hostpath);


        /// <summary>
        /// _euler defaults to a zero vector.
        /// </summary>
        void SetBoxColliderDetectParams(string _path, Vector3 _centerOffest, Vector3 _halfExtents, float _maxDistance, int _maxLayer, Vector3 _euler = new Vector3());

        void SetSphereColliderDetectParams(string _path, float _radius, Vector3 _centerOffset, float _maxDistance, int _maxLayer);

        void ChildDetecting(string _path, bool _b); 

        void SetDetectFrequency(string _path, float _b);

        bool SetPriority(string _path, Dictionary<string, int> priorities);

        void RemoveAdsorption(string _path);

        void WillDestroy(string _path);

        /// <summary>
        /// The listener receives a List&lt;object&gt;, so callers must know the element types sent
        /// for each int _type.
        /// </summary>
        void AddActionListener(string _path, int _type, Action<List<object>> _action);

        bool IsAdsorbRelation(string _path, ulong _entityID_1, string _path_1, ulong _entityID_2, string _path_2);
    }
}
