/*
 * Adds an ELineCurrentCtrl component to a GameObject and forwards path, status, direction and
 * tiling calls to it unchanged.
 */
using UnityEngine;
using VLabGeneralAbility;

namespace IxroTix
{
    public class CELineCurrentCtrl
    {
        ELineCurrentCtrl _obj;
        public CELineCurrentCtrl(GameObject rootObject)
        {
            // Each construction adds another component, so two wrappers on one GameObject drive
            // separate components.
            _obj = rootObject.AddComponent<ELineCurrentCtrl>();
        }

        public int GetID()
        {
            return _obj.GetInstanceID();
        }
        public void InitPath(string path)
        {
            _obj.InitPath(path);
        }
        public void UpdateCurrentStatus()
        {
            _obj.UpdateCurrentStatus();
        }
        public void SetCurrentDir(float value)
        {
            _obj.SetCurrentDir(value);
        }
        public void SetMatTilling(float _input)
        {
            _obj.SetMatTilling(_input);
        }

    }
}
