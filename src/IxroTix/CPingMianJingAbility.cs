/*
 * Attaches one PingMianJingAbility to an object, or to a child found by Transform.Find, and
 * forwards colour, coefficient, initialise and refresh calls to it. The constructor refuses a
 * missing target, or one that already holds the component; it logs an error and leaves the field
 * null. After that, each call first runs CheckBUG, which logs and skips when the field is null,
 * and GetID then returns int.MinValue.
 */
using UnityEngine;
using VLabGeneralAbility;

namespace IxroTix
{
    class CPingMianJingAbility
    {
        private PingMianJingAbility pingmianjing;

        public CPingMianJingAbility(GameObject obj, string path)
        {
            // The child lookup runs only when a path is supplied, and it is relative to obj's
            // transform.
            Transform tran = string.IsNullOrEmpty(path) ? null : obj.transform.Find(path);
            if (string.IsNullOrEmpty(path))
            {
                //创建pingmianjing组件
                if (CheckInitBUG(obj.transform))
                {
                    return;
                }

                pingmianjing = obj.AddComponent<PingMianJingAbility>();
            }
            else
            {
                //创建pingmianjing组件
                if (CheckInitBUG(tran))
                {
                    return;
                }

                pingmianjing = tran.gameObject.AddComponent<PingMianJingAbility>();
            }
        }

        public int GetID()
        {
            if (CheckBUG(0))
            {
                return int.MinValue;
            }
            else
            {
                return pingmianjing.GetInstanceID();
            }
        }

        public void Init()
        {
            // When CheckBUG reports a null component, the empty branch turns the call into a no-op
            // after the error has been logged.
            if (CheckBUG(0))
            {
            }
            else
            {
                pingmianjing.Init();
            }
        }

        public void SetColor(Color color)
        {
            if (CheckBUG(0))
            {
            }
            else
            {
                pingmianjing.SetColor(color);
            }
        }

        public void SetReflectionCoefficient(float value)
        {
            if (CheckBUG(0))
            {
            }
            else
            {
                pingmianjing.SetReflectionCoefficient(value);
            }
        }

        public void SetAlphaCoefficient(float value)
        {
            if (CheckBUG(0))
            {
            }
            else
            {
                pingmianjing.SetAlphaCoefficient(value);
            }
        }

        public void SetSaturationCoefficient(float value)
        {
            if (CheckBUG(0))
            {
            }
            else
            {
                pingmianjing.SetSaturationCoefficient(value);
            }
        }

        public void Refresh()
        {
            if (CheckBUG(0))
            {
            }
            else
            {
                pingmianjing.Refresh();
            }
        }

        /// <summary>
        /// Returns true after logging when creation must stop: the transform is null (for instance
        /// from an unresolved path) or it already has a PingMianJingAbility.
        /// </summary>
        public bool CheckInitBUG(Transform tran)
        {
            if (tran == null)
            {
                Debug.LogError("CPingMianJingAbility error : path is error  and  GameObject is null");
                return true;
            }

            if (tran.GetComponent<PingMianJingAbility>() != null)
            {
                Debug.LogError("CPingMianJingAbility error : PingMianJingAbility is Already One");
                return true;
            }

            return false;
        }

        /// <summary>
        /// index selects the check. Only 0, the null-component test, is handled, and any other
        /// index returns false without checking anything.
        /// </summary>
        public bool CheckBUG(int index)
        {
            switch (index)
            {
                case 0:
                    if (pingmianjing == null)
                    {
                        Debug.LogError("CPingMianJingAbility error : pingmianjing is null");
                        return true;
                    }

                    break;
            }

            return false;
        }
    }
}
