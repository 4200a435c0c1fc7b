/*
 * Declares indicator lines created from a path, a direction code, an origin, a terminus and a
 * rotation. CreateIndicatorLine returns an int id that every other member takes first.
 */
using ASETool;
using UnityEngine;
using VLabGeneralAbility;

namespace IxroTix
{
    public interface IIndicatorLineAction : ISRBindEntity
    {
        /// <summary>
        /// _type defaults to 2 when omitted.
        /// </summary>
        int CreateIndicatorLine(string _path, int _dir, Vector3 _origin, Vector3 _terminus, Vector3 _rot, int _type = 2);
        void SetOrigin(int _id, Vector3 _origin);
        void SetTerminus(int _id, Vector3 _terminus);
        void SetRotation(int _id, Vector3 _r);
        void SetActive(int _id, bool _t);
        void DisposeObject(int _id);
        void SetBorder(int _iid, Color _lc, Color _rc, Vector2 _lSize, Vector2 _rSize);

        void SetLine(int _id, Color _lc, Color _rc, float _h);

        void SetText(int _id, Color _c, Color _olColor, float _size, Vector2 _olDist);
    }
}
