/*
 * Attaches a LongLineAbility component to an object or to the child at path. It does so only if
 * the target exists, has a MeshFilter and has no LongLineAbility yet. Once the component is
 * attached, the wrapper forwards setup, per-position hand shock settings, zhenFu values,
 * StartZhenDong and StopZhenDong, and position and direction queries to it. Each method tests that
 * the component exists. Most log an error when it does not, but GetAnyPosition and SetAnyPosition
 * return silently, and the vector queries return Vector3.zero.
 */
using UnityEngine;
using VLabGeneralAbility;

namespace IxroTix
{
    class CLongLineAbility
    {
        LongLineAbility line;
        public CLongLineAbility(GameObject obj, string path)
        {

            // t is only resolved for a non-empty path, and with an empty path the object's own
            // transform is checked instead.
            Transform t = string.IsNullOrEmpty(path) ? null : obj.transform.Find(path);
            if (string.IsNullOrEmpty(path))
            {
                if (!CheckPath(obj.transform))
                    return;
                line = obj.AddComponent<LongLineAbility>();

            }
            else
            {
                if (!CheckPath(t))
                    return;

                line = t.gameObject.AddComponent<LongLineAbility>();
            }
        }
        /// <summary>
        /// Guards the attach. It returns false without logging for a null transform, and logs then
        /// returns false when a LongLineAbility is already present or no MeshFilter is found. In
        /// each case the constructor leaves line null. For example, a path naming a child that has
        /// a MeshRenderer but no MeshFilter fails the last test.
        /// </summary>
        bool CheckPath(Transform tran)
        {
            if (tran == null)
            {
                return false;
            }
            if (tran.GetComponent<LongLineAbility>() != null)
            {
                Debug.LogError("CLongLineAbility error : LongLineAbility is Already One");
                return false;
            }
            if (tran.GetComponent<MeshFilter>() == null)
            {
                Debug.LogError("CLongLineAbility error : MeshFilter is  no");
                return false;
            }
            return true;
        }
        public int GetID()
        {
            if (line == null)
            {
                Debug.LogError("CLongLineAbility  error :  line is null ");
                return int.MinValue;
            }
            return line.GetInstanceID();
        }
        /// <summary>
        /// lineDict and lineShock pass through unchanged, with no range check here.
        /// </summary>
        public void Init(string lineDict, int lineShock)
        {
            if (line == null)
            {
                Debug.LogError("CLongLineAbility  error :  line is null ");
                return;
            }

            line.Init(lineDict, lineShock);
        }
        /// <summary>
        /// The defaults for moveMode, speed (0.12f) and isReduct are filled in at the caller's call
        /// site and forwarded explicitly. So any defaults the component declares for these
        /// parameters are not used through this path.
        /// </summary>
        public void SetHandOfLineShock(int position, float zhenFu, int handDict, bool moveMode = false, float speed = 0.12f, bool isReduct = false)
        {
            if (line == null)
            {
                Debug.LogError("CLongLineAbility  error :  line is null ");
                return;
            }
            line.SetHandOfLineShock(position, zhenFu, handDict, moveMode, speed, isReduct);
        }

        public void RemoveHandOfLineShock(int position)
        {
            if (line == null)
            {
                Debug.LogError("CLongLineAbility  error :  line is null ");
                return;
            }
            line.RemoveHandOfLineShock(position);
        }
        public void SetLineZhenFu(int position, float zhenFu)
        {
            if (line == null)
            {
                Debug.LogError("CLongLineAbility  error :  line is null ");
                return;
            }
            line.SetLineZhenFu(position, zhenFu);
        }
        public void StartZhenDong()
        {
            if (line == null)
            {
                Debug.LogError("CLongLineAbility  error :  line is null ");
                return;
            }
            line.StartZhenDong();
        }
        public void StopZhenDong()
        {
            if (line == null)
            {
                Debug.LogError("CLongLineAbility  error :  line is null ");
                return;
            }

            line.StopZhenDong();
        }
        /// <summary>
        /// Returns Vector3.zero with a logged error when no component is attached.
        /// </summary>
        public Vector3 GetHandofDiection(int position)
        {
            if (line == null)
            {
                Debug.LogError("CLongLineAbility  error :  line is null ");
                return Vector3.zero;
            }

            return line.GetHandofDiection(position);
        }
        public Vector3 GetHandofPosition(int position)
        {
            if (line == null)
            {
                Debug.LogError("CLongLineAbility  error :  line is null ");
                return Vector3.zero;
            }

            return line.GetHandofPosition(position);
        }



        /// <summary>
        /// A missing component yields Vector3.zero with no log entry.
        /// </summary>
        public Vector3 GetAnyPosition()
        {
            if (line == null)
            {
                return Vector3.zero;
            }
            return line.GetAnyPosition();
        }
        /// <summary>
        /// Silently ignored when no component is attached.
        /// </summary>
        public void SetAnyPosition(float  value)
        {
            if (line == null)
            {
                return ;
            }
            line.SetAnyPosition(value);
        }


    }
}
