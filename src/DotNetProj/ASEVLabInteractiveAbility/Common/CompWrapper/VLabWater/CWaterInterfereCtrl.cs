/*
 * Adds a new WaterInterfereCtrl to the given root object on construction, so each construction
 * attaches another component instead of reusing one. Setup, status and frequency calls are
 * forwarded to it unchanged. GetID returns that component's instance ID.
 */
using UnityEngine;
using VLabGeneralAbility;

namespace IxroTix
{
    public class CWaterInterfereCtrl
    {
        private WaterInterfereCtrl _obj;

        public CWaterInterfereCtrl(GameObject rootObject)
        {
            _obj=rootObject.AddComponent<WaterInterfereCtrl>();
        }

        public int GetID()
        {
            return _obj.GetInstanceID();
        }

        public void InitWater(string path, string nameL, string nameR, string Water_YS,
            string nameM, string mainCamera, string layer1, string layer2)
        {
            _obj.InitWater(path, nameL, nameR, Water_YS, nameM, mainCamera, layer1, layer2);
        }

        public void SetStatus(bool power, bool Lball, bool Rball, bool yanshe)
        {
            _obj.SetStatus(power, Lball, Rball, yanshe);
        }
        public void SetHzValue(float value)
        {
            _obj.SetHzValue(value);
        }

    }

    
}
