/*
 * Adds an AssistantLineCtrl component to the root object on construction. Line creation, UI
 * visibility, distance calculation and meter type changes are then passed straight to it. GetID
 * returns the component's instance ID rather than the GameObject's.
 */
using VLabGeneralAbility;
using UnityEngine;
namespace IxroTix
{
    public class CAssistantLineCtrl
    {
        private AssistantLineCtrl _obj;
        public CAssistantLineCtrl(GameObject rootObject)
        {
            this._obj = rootObject.AddComponent<AssistantLineCtrl>();
        }
        public int GetID()
        {
            return _obj.GetInstanceID();
        }
        public void CreateAssLine(string path, int _type, Vector3 _rot)
        {
            this._obj.CreateAssLine(path, _type, _rot);
        }
        public void SetUIActive(bool _value)
        {
            this._obj.SetUIActive(_value);
        }
        /// <summary>
        /// The start, end and offset vectors and the islocal flag are passed unchanged. Nothing is
        /// returned, so any computed distance stays inside the component.
        /// </summary>
        public void CaculateDistance(Vector3 _startpos, Vector3 _endpos,Vector3 offset, bool islocal)
        {
            this._obj.CaculateDistance(_startpos, _endpos,offset, islocal);
        }
        public void ChangeMeterType(int _type)
        {
            this._obj.ChangeMeterType(_type);
        }
    }
}
