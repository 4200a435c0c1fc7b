/*
 * Declares an ISRBindEntity contract where CreateLit takes an entity id, a path and an int type
 * and returns an int, and every other member takes an int _id. There are three bool-returning init
 * methods, for single-color, laser and white light, and each defaults _internalUpdate to true.
 */
using ASETool;
using System;
using UnityEngine;
namespace IxroTix
{
    public interface IVLabLitAction:ISRBindEntity
    {
        int CreateLit(UInt64 _entityID, string _path, int _type);
        bool SingleColorLitInit(int _id, int _colorType, float _initialWidth = 0.025f, float _deltaWidth = 0.01f, string _detectLayer = "", bool _internalUpdate = true);
        /// <summary>
        /// The colors default to default(Color), and the incident, reflect and refract radii
        /// default to 0.15, 0.1 and 0.15.
        /// </summary>
        bool LaserLitInit(int _id, Color _laser = default, Color _normal = default, Color _angle = default,
            float _incidentR = 0.15f, float _reflectR = 0.1f, float _refractR = 0.15f
            , string _detectLayer = "", bool _internalUpdate = true, float _normalLineLengthParam = 1);
        bool WhiteLitInit(int _id, float _initialWidth = 0.025f, float _deltaWidth = 0.01f, string _detectLayer = "", bool _internalUpdate = true);
        bool SetLitRay(int _id, Vector3 sPos, Vector3 ePos);
        /// <summary>
        /// The three widths default to 0.025, 0.02 and 0.015.
        /// </summary>
        bool SetLineWidth(int _id, float _w1 = 0.025f, float _w2 = 0.02f, float _w3 = 0.015f);
        void SetOnOff(int _id, bool _b);
        void Pause(int _id, bool _t);
        void LitDetectMethod(int _id);
        void SetDetectFrequency(int _id, int _df);
    }
}
