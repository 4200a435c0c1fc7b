/*
 * Forwards water-interference calls to one CWaterInterfereCtrl built on GO. The instance is made
 * on the first access to work and reused afterwards. InitWater, SetStatus and SetHzValue therefore
 * all act on the same object, whichever is called first.
 */
using ASETool;
using UnityEngine;

namespace IxroTix
{
    [Autofac.RegisterAttribute(Singleton = false)]
    class CWaterInterfereCtrlAction : CommonAbilityBase, IWaterInterfereCtrlAction
    {
        CWaterInterfereCtrl work
        {
            get
            {
                if (_work == null)
                {
                    _work = new CWaterInterfereCtrl(GO);
                }
                return _work;
            }
        }
        public void InitWater(string path, string nameL, string nameR, string Water_YS, string nameM, string mainCamera, string layer1, string layer2)
        {
            work.InitWater(path, nameL, nameR, Water_YS, nameM, mainCamera, layer1, layer2);
        }

        public void SetStatus(bool power, bool Lball, bool Rball, bool yanshe)
        {
            work.SetStatus(power, Lball, Rball, yanshe);
        }
        public void SetHzValue(float value)
        {
            work.SetHzValue(value);
        }

        /// <summary>
        /// Backing field for work; read it only through work so that it is created before use.
        /// </summary>
        private CWaterInterfereCtrl _work = null;
        

    }
}
