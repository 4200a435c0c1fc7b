/*
 * Declares a measuring line created from a path, a type and a rotation. The other members take no
 * id, so they act on this binding's single line.
 */
using UnityEngine;
using ASETool;
using IxroTix;

namespace IxroTix
{
    //辅助线接口
    public interface IAssistantLineCtrlAction : ISRBindEntity
    {
        void CreateAssLine(string path, int _type, Vector3 _rot);
        void CaculateDistance(Vector3 _startpos, Vector3 _endpos, Vector3 offset, bool islocal);
        void SetUIActive(bool _value);
        void ChangeMeterType(int _type);
    }
}
