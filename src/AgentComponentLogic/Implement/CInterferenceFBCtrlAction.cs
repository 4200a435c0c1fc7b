/*
 * Attaches an InterferenceData component to the agent's GameObject, or to a child of it, and lets
 * callers drive that component by integer ID. CInterferenceFBCtrl wraps one component: its
 * constructor finds the transforms, adds the component and initialises it with the fabopath
 * transform, and each setter forwards only when that component exists. CInterferenceFBCtrlAction
 * builds these wrappers on GO and keeps the successful ones in a dictionary keyed by the
 * component's instance ID. Each ID-based setter goes through that lookup, so callers must call
 * Create first and reuse the ID it returns.
 */
using System.Collections.Generic;
using UnityEngine;
using VLabGeneralAbility;
using ASETool;
namespace IxroTix
{
    public class CInterferenceFBCtrl
    {

        /// <summary>
        /// Stays null when construction bails out. Every forwarding method checks it, and GetID
        /// reports int.MinValue for it.
        /// </summary>
        private InterferenceData _obj;

        public CInterferenceFBCtrl(GameObject obj, string subpath, string fabopath)
        {
            // The child is searched only when subpath is given. A subpath that matches no child
            // leaves subtra null, and CheckPath then rejects it.
            Transform subtra = string.IsNullOrEmpty(subpath) ? null : obj.transform.Find(subpath);
            Transform fabotra = obj.transform.Find(fabopath);

            // Without the fabopath transform nothing is attached, so the wrapper stays empty.
            if (fabotra == null)
                return;

            if (string.IsNullOrEmpty(subpath))
            {
                // With no subpath, the component goes on obj itself.
                if (!CheckPath(obj.transform))
                {
                    return;
                }
                _obj = obj.AddComponent<InterferenceData>();
                Init(fabotra);
            }
            else
            {

                // CheckPath refuses a transform that already carries InterferenceData. A second
                // Create on the same target therefore yields an empty wrapper instead of a
                // duplicate component.
                if (!CheckPath(subtra))
                {
                    return;
                }

                _obj = subtra.gameObject.AddComponent<InterferenceData>();
                Init(fabotra);
            }
        }

        public int GetID()
        {
            if (_obj == null)
            {
                // int.MinValue is the failure value that Create tests for.
                return int.MinValue;
            }

            return _obj.GetInstanceID();
        }

        public void Init(Transform faboObj)
        {
            if (null != _obj)
            {
                _obj.Init(faboObj);
            }
        }

        public void SetSourceWidth(float width)
        {
            if (null != _obj)
            {
                _obj.SetSourceWidth(width);
            }
        }

        public void SetSourceCount(int _sourceCount, bool isWall, float interval)
        {
            if (null != _obj)
            {
                _obj.SetSourceCount(_sourceCount, isWall, interval);
            }
        }

        public void SetIterSpeed(int _speed)
        {
            if (null != _obj)
            {
                _obj.SetIterSpeed(_speed);
            }
        }

        public void SetSourcePosition(int sourceIndex, float x, float y)
        {
            if (null != _obj)
            {
                _obj.SetSourcePosition(sourceIndex, x, y);
            }
        }

        private bool CheckPath(Transform tran)
        {
            if (tran == null)
            {
                return false;
            }

            var com = tran.GetComponent<InterferenceData>();

            if (com != null)
            {
                return false;
            }

            return true;
        }


    }

    [Autofac.Register(Singleton = false)]
    class CInterferenceFBCtrlAction : CommonAbilityBase, IInterferenceFBCtrlAction, ISRBindEntity
    {
        private Dictionary<int, CInterferenceFBCtrl> InterferenceList = new Dictionary<int, CInterferenceFBCtrl>();


        /// <summary>
        /// Returns the new component's instance ID, or int.MinValue when the constructor attached
        /// nothing. Only successful wrappers are stored.
        /// </summary>
        public int Create(string subpath, string fabopath)
        {
            CInterferenceFBCtrl work = new CInterferenceFBCtrl(GO, subpath, fabopath);
            if (work != null && work.GetID() != int.MinValue)
            {
                InterferenceList.Add(work.GetID(), work);
                return work.GetID();
            }

            return int.MinValue;
        }

        public void SetSourceWidth(int id, float width)
        {
            CInterferenceFBCtrl obj = GetInterference(id);

            if (null != obj)
            {
                obj.SetSourceWidth(width);
            }
        }

        public void SetSourceCount(int id, int _sourceCount, bool isWall, float interval)
        {
            CInterferenceFBCtrl obj = GetInterference(id);
            if (null != obj)
            {
                obj.SetSourceCount(_sourceCount, isWall, interval);
            }
        }

        public void SetIterSpeed(int id, int _speed)
        {
            CInterferenceFBCtrl obj = GetInterference(id);
            if (null != obj)
            {
                obj.SetIterSpeed(_speed);
            }
        }

        public void SetSourcePosition(int id, int sourceIndex, float x, float y)
        {
            CInterferenceFBCtrl obj = GetInterference(id);
            if (null != obj)
            {
                obj.SetSourcePosition(sourceIndex, x, y);
            }
        }

        /// <summary>
        /// Unknown IDs, including int.MinValue from a failed Create, give null, which every setter
        /// treats as a silent no-op.
        /// </summary>
        private CInterferenceFBCtrl GetInterference(int id)
        {
            if (!InterferenceList.ContainsKey(id))
            {
                return null;
            }

            return InterferenceList[id];
        }

    }
}
