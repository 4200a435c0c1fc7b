/*
 * Attaches a BezierPipeCtrl component and hands it a parent, a body and two point transforms. The
 * constructor resolves all three paths under the root and attaches the component only when every
 * one is found. Init then passes the cached transforms together with the curve and mesh settings,
 * and UpdateMesh asks the component to rebuild. If construction failed, bezier stays null, so Init
 * and UpdateMesh return without effect.
 */
using UnityEngine;
using VLabGeneralAbility;
namespace IxroTix
{
    class CBezierPipeCtrl
    {
        private BezierPipeCtrl bezier;
        private Transform parent = null;
        private Transform body = null;
        private Transform start = null;
        private Transform end = null;


        public CBezierPipeCtrl(GameObject obj, string path, string bodyGoPath, string point1Path, string point2Path)
        {
            // All three paths must be non-empty and resolvable under obj; otherwise nothing is
            // cached or attached and GetID returns int.MinValue.
            if (CheckBUGFindObj(obj.transform, bodyGoPath) && CheckBUGFindObj(obj.transform, point1Path) && CheckBUGFindObj(obj.transform, point2Path))
            {
                parent = obj.transform;
                body = obj.transform.Find(bodyGoPath);
                start = obj.transform.Find(point1Path);
                end = obj.transform.Find(point2Path);
                // An empty path attaches the component to obj itself; otherwise it goes on the
                // child at that path, which may be null and is caught by CheckBUGInInit.
                Transform child = string.IsNullOrEmpty(path) ? null : obj.transform.Find(path);
                if (string.IsNullOrEmpty(path))
                {
                    if (CheckBUGInInit(obj.transform))
                    {
                        return;
                    }
                    bezier = obj.AddComponent<BezierPipeCtrl>();

                }
                else
                {
                    if (CheckBUGInInit(child))
                    {
                        return;
                    }
                    bezier = child.gameObject.AddComponent<BezierPipeCtrl>();
                }
            }
        }

        public int GetID()
        {
            if (bezier == null)
            {
                return int.MinValue;
            }
            return bezier.GetInstanceID();
        }


        public void Init(Vector3 point1Dir, Vector3 point2Dir, float cornerScale, int cornerStep, int circleStep, float radius, bool isUpdate)
        {
            if(bezier == null)
            {
                return;
            }
            bezier.Init(parent,body, start, end, point1Dir, point2Dir, cornerScale, cornerStep, circleStep, radius, isUpdate);
        }



        public void UpdateMesh()
        {
            if (bezier == null)
            {
                return;
            }
            bezier.UpdateMesh();
        }

        /// <summary>
        /// Returns true, meaning stop, when the target is null or already carries a BezierPipeCtrl,
        /// so this wrapper never adds a second one to a target.
        /// </summary>
        private bool CheckBUGInInit(Transform tran)
        {
            if (tran == null)
            {
                Debug.LogError("CBezierPipeCtrl error : tran is null");
                return true;
            }
            if (tran.GetComponent<BezierPipeCtrl>() != null)
            {
                Debug.LogError("CBezierPipeCtrl error : BezierPipeCtrl is Already One");
                return true;
            }
            return false;
        }

        private bool CheckBUGFindObj(Transform obj, string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }
            if (obj.Find(path) == null)
            {
                return false;
            }
            return true;
        }
    }
}
