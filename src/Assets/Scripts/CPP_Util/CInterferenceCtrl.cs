/*
 * Adds an InterferenceCtrl component to an object that already has a Projector and forwards
 * projector and interference settings to it. The constructor targets the given object when path is
 * empty, otherwise its child at path. It adds the component only if CheckInitToBUG finds nothing
 * wrong; otherwise inter stays null. Each public method first calls CheckToObj, so after a failed
 * construction every call logs an error and returns, and GetID gives int.MinValue.
 */
using UnityEngine;
using VLabGeneralAbility;


namespace IxroTix
{

    class CInterferenceCtrl
    {
        /// <summary>
        /// Null when construction was rejected; CheckToObj guards every use.
        /// </summary>
        private InterferenceCtrl inter;
        public CInterferenceCtrl(GameObject obj, string path)
        {
            // Find is only attempted for a non-empty path; an unknown path yields null, which
            // CheckInitToBUG reports.
            Transform objTran = string.IsNullOrEmpty(path) ? null : obj.transform.Find(path);
            if (string.IsNullOrEmpty(path))
            {
                if (CheckInitToBUG(obj.transform))
                {
                    return;
                }
                inter = obj.AddComponent<InterferenceCtrl>();
            }
            else
            {
                if (CheckInitToBUG(objTran))
                {
                    return;
                }
                inter = objTran.gameObject.AddComponent<InterferenceCtrl>();
            }
        }

        public int GetID()
        {
            if (CheckToObj())
            {
                return int.MinValue;
            }
            return inter.GetInstanceID();
        }

        public void InitInterference(int mode, float maxdistance, bool isupdate)
        {
            if (CheckToObj())
            {
                return;
            }
            inter.InitInterference(mode, maxdistance, isupdate);
        }

        public void SetProjectorSwitch(bool isOpen)
        {
            if (CheckToObj())
            {
                return;
            }
            inter.SetProjectorSwitch(isOpen);
        }
        public void SetProjectorSize(float size)
        {
            if (CheckToObj())
            {
                return;
            }
            inter.SetProjectorSize(size);
        }

        public void SetFarOffect(float offect)
        {
            if (CheckToObj())
            {
                return;
            }
            inter.SetFarOffect(offect);
        }

        public void SetInterferenceColor(Color color)
        {
            if (CheckToObj())
            {
                return;
            }
            inter.SetInterferenceColor(color);
        }

        /// <summary>
        /// The argument is an index, not a color: 0 to 6 select a fixed multiplier, so for example
        /// 4 gives 1.43. Any other value, such as -1 or 7, matches no case and passes the default
        /// of 1.
        /// </summary>
        public void SetInterferenceRate(int color)
        {
            if (CheckToObj())
            {
                return;
            }
            float rate = 1;
            switch (color)
            {
                case  0:
                    rate = 1;
                    break;
                case 1:
                    rate = 1.08f;
                    break;
                case 2:
                    rate = 1.13f;
                    break;
                case 3:
                    rate = 1.2f;
                    break;
                case 4:
                    rate = 1.43f;
                    break;
                case 5:
                    rate = 1.5f;
                    break;
                case 6:
                    rate = 1.61f;
                    break;
            }
            inter.SetInterferenceRate(rate);
        }

        public void SetInterferenceShowMode(int mode)
        {
            if (CheckToObj())
            {
                return;
            }
            inter.SetInterferenceShowMode(mode);
        }

        public void SetInterferenceMode(int mode)
        {
            if (CheckToObj())
            {
                return;
            }
            inter.SetInterferenceMode(mode);
        }
        public void SetInterferenceStrength(float strength)
        {
            if (CheckToObj())
            {
                return;
            }
            inter.SetInterferenceStrength(strength);
        }

        public void SetInterferenceOffect(float offect)
        {
            if (CheckToObj())
            {
                return;
            }
            inter.SetInterferenceOffect(offect);
        }

        public void UpdateProjectorDirection()
        {
            if (CheckToObj())
            {
                return;
            }
            inter.UpdateProjectorDirection();
        }

        /// <summary>
        /// Returns true, after logging, when the target must be rejected because it is missing,
        /// already has an InterferenceCtrl, or lacks a Projector. The checks run in that order, so
        /// only the first problem found is logged.
        /// </summary>
        private bool CheckInitToBUG(Transform tran)
        {
            if (tran == null)
            {
                Debug.LogError("CInterferenceCtrl error ： transform is null");
                return true;
            }
            if (tran.GetComponent<InterferenceCtrl>() != null)
            {
                Debug.LogError("CInterferenceCtrl error : InterferenceCtrl is Already One");
                return true;
            }
            if (tran.GetComponent<Projector>() == null)
            {
                Debug.LogError("CInterferenceCtrl error : Projector is null");
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true when inter is null, meaning the caller must stop; this is the opposite
        /// sense to a success flag.
        /// </summary>
        private bool CheckToObj()
        {
            if (inter == null)
            {
                Debug.LogError("CInterferenceCtrl error : inter is null");
                return true;
            }
            return false;
        }
    }
}
