/*
 * Creates long line objects on the bound GO, each from a path, and stores them under the ID each
 * one reports. Init checks the axis name, builds the line, registers it and then initializes it
 * with the axis and shock value. Every other method finds the line by that ID through GetLine and
 * passes its arguments on to it. When an ID is unknown, setters do nothing, getters return
 * Vector3.zero, and StartZhenDong and StopZhenDong log an error.
 */
using Autofac;
using System.Collections.Generic;
using UnityEngine;
using ASETool;
namespace IxroTix
{
    /// <summary>
    /// CLongLineAbilityAction 长线控制
    /// </summary>
    [RegisterAttribute(Singleton = false)]
    class CLongLineAbilityAction : CommonAbilityBase, ILongLineAbilityAction, ISRBindEntity
    {
        /// <summary>
        /// Holds each created line under the ID it reported; only Init adds entries and only
        /// GetLine reads them.
        /// </summary>
        private Dictionary<int, CLongLineAbility> LineList; 

        /// <summary>
        /// Allowed axis names; Init lowercases its input before comparing, so "X" and "x" are both
        /// accepted.
        /// </summary>
        private List<string> valueStr;

        public CLongLineAbilityAction()
        {
            LineList = new Dictionary<int, CLongLineAbility>();
            valueStr = new List<string>() { "x", "y", "z" };
        }

        public int Init(string path, string lineDict, int lineShock)
        {
            // For example, "Y" becomes "y" and passes, while "w" or "xy" fails and Init returns
            // int.MinValue without creating a line.
            if(!valueStr.Contains(lineDict.ToLower()) || !valueStr.Contains(lineDict.ToLower()))
            {
                Debug.LogError("CLongLineAbilityAction error : lineDict is not x ,y, z or zhenfu error or pinlv error");
                return int.MinValue;
            }

            CLongLineAbility ll = new CLongLineAbility(GO, path);
            // The line reports int.MinValue as its ID when creation fails, which is the same value
            // Init returns for every failure, so callers test the result against int.MinValue.
            if(ll != null && ll.GetID() != int.MinValue)
            {
                // Registering before ll.Init makes the line reachable by ID; Dictionary.Add throws
                // if a line with the same ID is already stored.
                LineList.Add(ll.GetID(), ll);
                ll.Init(lineDict, lineShock);
                return ll.GetID();
            }
            Debug.LogError("CLongLineAbilityAction error : create error");
            return int.MinValue;
        }

        /// <summary>
        /// Passes all hand settings, including the defaults, on to the line unchanged; an unknown
        /// id is ignored without any log.
        /// </summary>
        public void SetHandOfLineShock(int id, int position, float zhenFu, int handDict, bool moveMode = false, float speed = 0.12f, bool isReduct = false)
        {
            CLongLineAbility ll = GetLine(id);
            if (ll != null)
            {
                ll.SetHandOfLineShock(position, zhenFu, handDict, moveMode, speed, isReduct);
            }

        }

        public void RemoveHandOfLineShock(int id, int position)
        {
            CLongLineAbility ll = GetLine(id);
            if (ll != null)
            {
                ll.RemoveHandOfLineShock(position);
            }
        }

        public void SetLineZhenFu(int id, int position, float zhenFu)
        {
            CLongLineAbility ll = GetLine(id);
            if (ll != null)
            {
                ll.SetLineZhenFu(position, zhenFu);
            }
        }

        /// <summary>
        /// An unknown id yields Vector3.zero, which looks the same as a real position at the
        /// origin.
        /// </summary>
        public Vector3 GetHandofPosition(int id, int position)
        {
            CLongLineAbility ll = GetLine(id);
            if (ll != null)
            {
                return ll.GetHandofPosition(position);
            }
            return Vector3.zero;
        }

        public Vector3 GetAnyPosition(int id)
        {
            CLongLineAbility ll = GetLine(id);
            if (ll != null)
            {
                return ll.GetAnyPosition();
            }
            return Vector3.zero;
        }

        public void SetAnyPosition(int id, float value)
        {
            CLongLineAbility ll = GetLine(id);
            if (ll != null)
            {
                ll.SetAnyPosition(value);
            }
        }

        public Vector3 GetHandofDiection(int id, int position)
        {
            CLongLineAbility ll = GetLine(id);
            if (ll != null)
            {
                return ll.GetHandofDiection(position);
            }
            return Vector3.zero;
        }

        /// <summary>
        /// Unlike the setters, start and stop log an error when the id is unknown.
        /// </summary>
        public void StartZhenDong(int id)
        {
            CLongLineAbility ll = GetLine(id);
            if (ll != null)
            {
                ll.StartZhenDong();
            }
            else
            {
                Debug.LogError("CLongLineAbilityAction error : id get is null");
            }
        }

        public void StopZhenDong(int id)
        {
            CLongLineAbility ll = GetLine(id);
            if (ll != null)
            {
                ll.StopZhenDong();
            }
            else
            {
                Debug.LogError("CLongLineAbilityAction error : id get is null");
            }
        }

        /// <summary>
        /// Returns null for unknown ids, and every public method checks for that before passing the
        /// call on.
        /// </summary>
        private CLongLineAbility GetLine(int id)
        {
            if (!LineList.ContainsKey(id))
            {
                return null;
            }
            return LineList[id];
        }
    }
}
