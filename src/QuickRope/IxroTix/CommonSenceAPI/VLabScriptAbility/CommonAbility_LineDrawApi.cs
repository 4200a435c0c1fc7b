/*
 * Attaches a LineDraw component to an object, or to a child located by name through FindUtility
 * when node is non-empty. It applies default settings immediately, so the component is configured
 * before any other call. The remaining methods forward to that component.
 */
using UnityEngine;
using VLabGeneralAbility;

namespace IxroTix
{
    class CLineDraw
    {

        private LineDraw _obj = null;

        public CLineDraw(GameObject go,float Radiuses,string matepath, bool isCollider,int mode,int edge,string node,bool isEleLine)
        {
            if (!string.IsNullOrEmpty( node))
            {
                var nodeObj = FindUtility.FindChildGameObject(go.transform,node);
                _obj = nodeObj.AddComponent<LineDraw>();
            }
            else
            {
                _obj = go.AddComponent<LineDraw>();
                
            }
            // Runs right after AddComponent, so the radius, material path, collider flag, mode,
            // edge and isEleLine are set before ReCaculatePoint or any other forwarded call.
            _obj.DeafaultSettings(Radiuses, matepath, isCollider, mode, edge, isEleLine);//默认参数设置
        }

        public void ReCaculatePoint(Vector3[] JointPositions)
        {
            _obj.ReCaculatePoint(JointPositions);
        }

        public void CleanLine()
        {
            _obj.CleanLine();
        }

        public int GetID()
        {
            return _obj.GetInstanceID();
        }

        public void SetMaterial(int Input)
        {
            // Unity's bool conversion is false for a missing or destroyed component. SetMaterial
            // is the only forwarder here that skips the call in that case rather than
            // dereferencing _obj.
            if (_obj)
            {
                _obj.SetMaterial(Input);
            }
        }

        public void SetNodeRotation(string node,int type)
        {
            _obj.SetNodeRotation(node,type);
        }

        public int GetCurrentNodeInsertIndex(Vector3 pos)
        {
            return _obj.GetCurrentNodeInsertIndex(pos);
        }

        public Vector3 CutDownLineWhenBreakAdsorbent(Vector3 pos, int type)
        {
            return _obj.CutDownLineWhenBreakAdsorbent(pos,  type);
        }

        public void SetColliderTrigger(bool value)
        {
            _obj.SetColliderTrigger(value);
        }

        public float GetEleLineScale()
        {
            return _obj.GetEleLineScale();
        }
    }
}
