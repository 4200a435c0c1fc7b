/*
 * Builds 3D lines: Init takes radius, material path, collider flag, mode, edge, node and an
 * isEleline flag and returns an int. The other members take an int leapID to reshape, clear,
 * restyle or query a line.
 */
using VLabGeneralAbility;
using ASETool;
using UnityEngine;


namespace IxroTix
{
    public interface I3DLineDrawAction : ISRBindEntity
    {
        int Init(float Radiuses,string matepath, bool isCollider,int mode,int edge,string node,bool isEleline);

        void ReCaculatePoint(int leapID, Vector3[] JointPositions);

        void CleanLine(int leapID);
        void SetMaterial(int leapID, int input);
        void SetNodeRotation(int leapID,string node,int type);

        int GetCurrentNodeInsertIndex(int leapID, Vector3 pos);

        Vector3 CutDownLineWhenBreakAdsorbent(int leapID, Vector3 pos,int type);

        void SetColliderTrigger(int leapID,bool value);

        float GetEleLineScale(int leapID);
         
    }
}
