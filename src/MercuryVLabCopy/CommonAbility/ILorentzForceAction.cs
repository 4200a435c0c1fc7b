/*
 * Declares an ISRBindEntity contract: Create takes inner and outer circle radii and returns an
 * int, and the four other members take an int id.
 */
using ASETool;
using UnityEngine;
namespace IxroTix
{
    public interface  ILorentzForceAction:ISRBindEntity
    {
        int  Create (string path, float innerCircleRadius, float outsideCircleRadius);
        void SetBendMultiple(int id, float value);
        void UpdateLineLayout(int id, float interval);
        void SetLineOutWard(int id, bool outward);
        void SetAllLineEnable(int id, bool state);
    }
}
