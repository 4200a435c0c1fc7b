/*
 * Creates microscope controllers on demand and keeps each one under the ID it reports. Blur,
 * brightness, locus, magnification, view offset and effect calls are then routed to the controller
 * for a given ID. InitMicroscope must run first, and its returned ID is used afterwards. Every
 * other public method silently does nothing when the ID is not in the map.
 */
namespace IxroTix
{
    using System.Collections.Generic;
    using ASETool;
    using Autofac;
    using UnityEngine;
    [RegisterAttribute(Singleton = false)]
    internal class CMicroscopeCtrlAction : CommonAbilityBase, IMicroscopeCtrlAction
    {
        /// <summary>
        /// Holds only controllers whose reported ID is not int.MinValue. Entries are never removed,
        /// and RemoveMicroscopeEffect leaves the controller in this map.
        /// </summary>
        private Dictionary<int, CMicroscopeCtrl> MicroscopeList = new Dictionary<int, CMicroscopeCtrl>();

        public void AdjustBlurSize(int id, int valus)
        {
            CMicroscopeCtrl microscope = GetMicroscope(id);
            if (microscope != null)
            {
                microscope.AdjustBlurSize(valus);
            }
        }

        public void AdjustBrightness(int id, Color bgColor, Color cellColor)
        {
            CMicroscopeCtrl microscope = GetMicroscope(id);
            if (microscope != null)
            {
                microscope.AdjustBrightness(bgColor, cellColor);
            }
        }

        public void AdjustLocusMode(int id, int mode)
        {
            CMicroscopeCtrl microscope = GetMicroscope(id);
            if (microscope != null)
            {
                microscope.AdjustLocusMode(mode);
            }
        }

        public void AdjustLocusSwitch(int id, bool open)
        {
            CMicroscopeCtrl microscope = GetMicroscope(id);
            if (microscope != null)
            {
                microscope.AdjustLocusSwitch(open);
            }
        }

        public void AdjustLocusTime(int id, float time)
        {
            CMicroscopeCtrl microscope = GetMicroscope(id);
            if (microscope != null)
            {
                microscope.AdjustLocusTime(time);
            }
        }

        public void AdjustMicroscopeMultiple(int id, float multiple)
        {
            CMicroscopeCtrl microscope = GetMicroscope(id);
            if (microscope != null)
            {
                microscope.AdjustMicroscopeMultiple(multiple);
            }
        }

        public void AdjustViewOffect(int id, Vector4 offect)
        {
            CMicroscopeCtrl microscope = GetMicroscope(id);
            if (microscope != null)
            {
                microscope.AdjustViewOffect(offect);
            }
        }

        public int InitMicroscope(string path)
        {
            CMicroscopeCtrl microscope = new CMicroscopeCtrl(GO, path);
            if ((microscope != null) && (microscope.GetID() != int.MinValue))
            {
                // The controller is registered before InitMicroscope runs on it. Dictionary.Add
                // throws if the same ID is already stored, for example when two controllers report
                // one ID.
                this.MicroscopeList.Add(microscope.GetID(), microscope);
                microscope.InitMicroscope();
                return microscope.GetID();
            }
            // Failure is signalled by int.MinValue rather than 0, so callers must test for that
            // value here.
            return int.MinValue;
        }

        private CMicroscopeCtrl GetMicroscope(int microscopeid)
        {
            // Returns null for an unknown ID, and each caller treats that as a no-op.
            if (!this.MicroscopeList.ContainsKey(microscopeid))
            {
                return null;
            }
            return this.MicroscopeList[microscopeid];
        }

        public void RemoveMicroscopeEffect(int id)
        {
            CMicroscopeCtrl microscope = GetMicroscope(id);
            if (microscope != null)
            {
                microscope.RemoveMicroscopeEffect();
            }
        }

        public void SetMicroscopeEffect(int id, string subpath)
        {
            CMicroscopeCtrl microscope = GetMicroscope(id);
            if (microscope != null)
            {
                microscope.SetMicroscopeEffect(subpath);
            }
        }
    }
}
