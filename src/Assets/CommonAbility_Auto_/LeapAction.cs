/*
 * Keeps a per-ability registry of CLeap objects keyed by the ID each reports. It forwards model
 * changes, connection flags, wire-coil display, show state and link-lock requests to the entry for
 * a given ID. CreateLeap must be called first to get that ID. Every other method looks the ID up
 * through GetItem and falls back to false, null or no action when it is unknown.
 */
using ASETool;
using System.Collections.Generic;

namespace IxroTix
{
    [Autofac.RegisterAttribute(Singleton = false)]
    class LeapAction : CommonAbilityBase, ILeapAction
    {
        /// <summary>
        /// Holds every leap created through this ability. Entries are added by CreateLeap and
        /// nothing in this class removes them.
        /// </summary>
        Dictionary<int, CLeap> _cache = new Dictionary<int, CLeap>();

        #region 内部实现
        public bool ChangeModel(int leapID, string node, string xuanniu, string coiling, int type)
        {
            CLeap item = GetItem(leapID);
            if (item != null)
            {
                return item.ChangeModel(GO, node, xuanniu, coiling, type);
            }
            return false;
        }

        public int CreateLeap(string node, string xuanniu, string coiling, int type, bool playSound)
        {
            CLeap work = new CLeap(GO, node, xuanniu, coiling, type, playSound);
            if (work != null)
            {
                // Dictionary.Add throws if a new CLeap reports an ID that is already cached.
                _cache.Add(work.GetID(), work);
                return work.GetID();
            }
            return 0;
        }

        public List<int> GetConnectedDaoXianTou(int leapID)
        {
            CLeap item = GetItem(leapID);
            if (item != null)
            {
                // For an unknown ID the caller gets null rather than an empty list, so the result
                // must be checked before use.
                return item.GetConnectedDaoXianTou();
            }
            return null;
        }

        public bool GetConnectEnable(int leapID)
        {
            CLeap item = GetItem(leapID);
            if (item != null)
            {
                return item.IsConnectEnable;
            }
            return false;
        }

        public bool GetShowWireColling(int leapID)
        {
            CLeap item = GetItem(leapID);
            if (item != null)
            {
                return item.IsShowWireColling;
            }
            return false;
        }

        public void SetConnectEnable(int leapID, bool enable)
        {
            CLeap item = GetItem(leapID);
            if (item != null)
            {
                item.IsConnectEnable = enable;
            }
        }

        public void SetShowWireColling(int leapID, bool show)
        {
            CLeap item = GetItem(leapID);
            if (item != null)
            {
                item.IsShowWireColling = show;
            }
        }

        public bool SetLeapCanNotLink(int leapID)
        {
            CLeap item = GetItem(leapID);
            if (item != null)
            {
                return item.SetLeapCanNotLink();
            }
            return false;
        }

        /// <summary>
        /// TryGetValue leaves item null when the key is absent, and that null is the signal every
        /// caller tests.
        /// </summary>
        protected CLeap GetItem(int leapID)
        {
            CLeap item = null;
            _cache.TryGetValue(leapID, out item);
            return item;
        }

        public void SetLeapShowState(int leapID, int input)
        {
            CLeap item = GetItem(leapID);
            if (item!=null)
            {
                item.SetLeapShowState( input);
            }
        }
        #endregion
    }
}
