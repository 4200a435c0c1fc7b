/*
 * Wraps an AngleAssistCtrl component so callers can hold a plain object. The constructor adds the
 * component to the root or to a child found by path and initialises it, and every later method
 * forwards to that one component.
 */
using UnityEngine;
using VLabGeneralAbility;
namespace IxroTix
{
    public class CAngleAssistCtrl
    {
        private AngleAssistCtrl _obj = null;
        /// <summary>
        /// When path is set but no child is found, an error is logged and construction stops with
        /// _obj left null, so GetID is how callers detect that case.
        /// </summary>
        public CAngleAssistCtrl(GameObject go, string path , int type)
        {
            
            if (!string.IsNullOrEmpty(path))
            {
                GameObject obj = FindUtility.FindChildGameObject(go.transform, path);
                if (obj == null)
                {
                    Debug.LogError(string.Format("InitSetting ERROR : 错误的路径设置，未能找到目标节点"));
                    return;
                }
                _obj = obj.AddComponent<AngleAssistCtrl>();
            }
            else _obj = go.AddComponent<AngleAssistCtrl>();
            // Runs with the same path and type the constructor received; InitSetting can be called
            // again later to change them.
            _obj.InitSetting(path, type);
        }

        public int GetID()
        {
            if (_obj == null)
                return int.MinValue;
            return _obj.GetInstanceID();
        }
        public void InitSetting(string path, int type)
        {
            _obj.InitSetting(path, type);
        }
        public void SetLineType(int linetype)
        {
            _obj.SetLineType(linetype);
        }
        public void DrawAngle(Vector3 point, Vector3 startpoint, Vector3 endpoint, bool angle)
        {
            _obj.DrawAngle(point, startpoint, endpoint, angle);
        }
        public void SetUIStatus(bool value)
        {
            _obj.SetUIStatus(value);
        }
        public void SetLineStatus(bool startLine, bool endLine, bool angle)
        {
            _obj.SetLineStatus(startLine, endLine, angle);
        }
        public void SetLineWidth(float value)
        {
            _obj.SetLineWidth(value);
        }
        public void SetAngleText(string text, float fontSize, Color _color)
        {
            _obj.SetAngleText(text, fontSize, _color);
        }
    }
}
