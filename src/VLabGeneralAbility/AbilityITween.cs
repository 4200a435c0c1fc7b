/*
 * Runs tweens on children of this object, each found by path. A call pairs its keys with its
 * values in a Hashtable. The *Update calls then apply one step at once, and every other call
 * queues a Tween. Each frame, Update waits out a tween's delay, then captures its start and end in
 * Begin. It turns elapsed time into progress through Duration, writes the transform through Apply,
 * Ease and Set, and fires the onstart, onupdate and oncomplete callbacks. Looping tweens restart
 * or swap ends; the rest are removed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// iTween 式补间：参数为并列的 keys/values（position/rotation/scale/amount 或 x/y/z、time、delay、speed、
    /// easetype、looptype、islocal、from/to、onstart/onupdate/oncomplete），子物体按 path 查找，在 Update 中推进
    /// </summary>
    public class AbilityITween : MonoBehaviour
    {
        /// <summary>
        /// The order matters: the shake kinds come last because the code tests kind &gt;=
        /// ShakePosition for shake handling and kind &lt; ShakePosition before it uses speed.
        /// </summary>
        private enum Kind { Move, Rotate, Scale, Value, ShakePosition, ShakeRotation, ShakeScale }

        /// <summary>
        /// For Value only the x of from and to is used; for shakes, from is the rest value and to
        /// is the amplitude.
        /// </summary>
        private class Tween
        {
            public Transform target;
            public Kind kind;
            public string method;
            public Hashtable args;
            public bool local;
            public bool started;
            public bool paused;
            public Vector3 from;
            public Vector3 to;
            public float delay;
            public float elapsed;
        }

        /// <summary>
        /// Several tweens can target one child at once. Each writes the transform in list order, so
        /// on a shared property the later tween's value is the one that stays for that frame.
        /// </summary>
        private readonly List<Tween> _tweens = new List<Tween>();

        /// <summary>
        /// Each public method only fixes the kind and the method word; the Shake* methods use
        /// "add", so Begin handles them in the add/by branch.
        /// </summary>
        public void MoveAdd(string path, ArrayList keys, ArrayList values) => Add(path, Kind.Move, "add", keys, values);
        public void MoveBy(string path, ArrayList keys, ArrayList values) => Add(path, Kind.Move, "by", keys, values);
        public void MoveFrom(string path, ArrayList keys, ArrayList values) => Add(path, Kind.Move, "from", keys, values);
        public void MoveTo(string path, ArrayList keys, ArrayList values) => Add(path, Kind.Move, "to", keys, values);
        public void MoveUpdate(string path, ArrayList keys, ArrayList values) => Add(path, Kind.Move, "update", keys, values);
        public void RotateAdd(string path, ArrayList keys, ArrayList values) => Add(path, Kind.Rotate, "add", keys, values);
        public void RotateBy(string path, ArrayList keys, ArrayList values) => Add(path, Kind.Rotate, "by", keys, values);
        public void RotateFrom(string path, ArrayList keys, ArrayList values) => Add(path, Kind.Rotate, "from", keys, values);
        public void RotateTo(string path, ArrayList keys, ArrayList values) => Add(path, Kind.Rotate, "to", keys, values);
        public void RotateUpdate(string path, ArrayList keys, ArrayList values) => Add(path, Kind.Rotate, "update", keys, values);
        public void ScaleAdd(string path, ArrayList keys, ArrayList values) => Add(path, Kind.Scale, "add", keys, values);
        public void ScaleBy(string path, ArrayList keys, ArrayList values) => Add(path, Kind.Scale, "by", keys, values);
        public void ScaleFrom(string path, ArrayList keys, ArrayList values) => Add(path, Kind.Scale, "from", keys, values);
        public void ScaleTo(string path, ArrayList keys, ArrayList values) => Add(path, Kind.Scale, "to", keys, values);
        public void ScaleUpdate(string path, ArrayList keys, ArrayList values) => Add(path, Kind.Scale, "update", keys, values);
        public void ValueTo(string path, ArrayList keys, ArrayList values) => Add(path, Kind.Value, "to", keys, values);
        public void ShakePosition(string path, ArrayList keys, ArrayList values) => Add(path, Kind.ShakePosition, "add", keys, values);
        public void ShakeRotation(string path, ArrayList keys, ArrayList values) => Add(path, Kind.ShakeRotation, "add", keys, values);
        public void ShakeScale(string path, ArrayList keys, ArrayList values) => Add(path, Kind.ShakeScale, "add", keys, values);

        public void Stop(string path)
        {
            // Every tween on that child is dropped mid-way without calling oncomplete, and the
            // transform stays where the last frame left it.
            Transform target = FindUtility.FindChild(transform, path);
            _tweens.RemoveAll(t => t.target == target);
        }

        public void Pause(string path)
        {
            SetPaused(path, true);
        }

        public void Resume(string path)
        {
            SetPaused(path, false);
        }

        /// <summary>
        /// A paused tween gains no elapsed time, so after Resume its delay and progress continue
        /// from the same point.
        /// </summary>
        private void SetPaused(string path, bool paused)
        {
            Transform target = FindUtility.FindChild(transform, path);
            foreach (Tween t in _tweens)
            {
                if (t.target == target)
                    t.paused = paused;
            }
        }

        private void Add(string path, Kind kind, string method, ArrayList keys, ArrayList values)
        {
            var tween = new Tween { target = FindUtility.FindChild(transform, path), kind = kind, method = method, args = new Hashtable() };
            if (tween.target == null)
            {
                Debug.Log("AbilityITween: no child " + path);
                return;
            }
            // Keys and values are paired by index up to keys.Count, so values needs at least that
            // many entries; a repeated key keeps its last value.
            for (int i = 0; i < keys.Count; i++)
                tween.args[keys[i].ToString()] = values[i];
            // Only a boxed bool true selects local space; any other value, or no value, means
            // world space.
            tween.local = tween.args["islocal"] is bool local && local;
            tween.delay = Number(tween.args, "delay", 0);
            // The *Update calls are not queued and ignore delay. They take one Lerp step of
            // deltaTime/time, so 0.02/0.5 covers 4% of the remaining gap. With time 0 the division
            // gives infinity, which Lerp clamps, so the target is reached at once.
            if (method == "update")
            {
                // *Update：调用一次即向目标靠近一帧，time 为趋近时间
                Vector3 current = Get(tween);
                Set(tween, Vector3.Lerp(current, Goal(tween, current), Time.deltaTime / Number(tween.args, "time", 1)));
                return;
            }
            if (method == "from")
            {
                // *From：立即置于给定值，再补间回原值
                tween.to = Get(tween);
                tween.from = Goal(tween, tween.to);
                Set(tween, tween.from);
            }
            _tweens.Add(tween);
        }

        void Update()
        {
            // A copy is iterated so that callbacks can add or stop tweens safely; the Contains
            // check skips any tween removed earlier in this frame.
            foreach (Tween t in _tweens.ToArray())
            {
                if (t.paused || !_tweens.Contains(t))
                    continue;
                t.elapsed += Time.deltaTime;
                if (t.elapsed < t.delay)
                    continue;
                if (!t.started)
                    Begin(t);
                float time = Duration(t);
                // Elapsed time includes the delay: delay 1, time 2 and elapsed 2 give p 0.5. A
                // duration of 0 or less finishes on the first active frame.
                float p = time > 0 ? Mathf.Clamp01((t.elapsed - t.delay) / time) : 1;
                Vector3 v = Apply(t, p);
                // onupdate gets the x component, which is the number for ValueTo and 0 for shakes.
                Call(t.args["onupdate"], v.x);
                if (p < 1)
                    continue;
                // 每一轮结束都回调 oncomplete；loop 从头再来，pingPong 反向，none 结束
                Call(t.args["oncomplete"], v.x);
                string loop = t.args["looptype"] as string;
                if (loop == "loop" || loop == "pingPong")
                {
                    // Overshoot carries into the next round and the delay is not repeated: with
                    // time 2 and 2.1 s past the delay, the next round starts at 0.1 s. started
                    // stays true, so the ends captured in Begin are reused.
                    t.elapsed = t.delay + (time > 0 ? t.elapsed - t.delay - time : 0);
                    if (loop == "pingPong")
                        (t.from, t.to) = (t.to, t.from);
                }
                else
                {
                    _tweens.Remove(t);
                }
            }
        }

        // 延时结束时取起点（*From 已在调用时取好）
        private void Begin(Tween t)
        {
            t.started = true;
            Vector3 current = Get(t);
            // Missing x, y and z default to 1 for ScaleBy, so absent axes stay unchanged, and to 0
            // in every other case.
            Vector3 amount = t.args["amount"] is Vector3 a ? a : Axes(t.args, t.kind == Kind.Scale && t.method == "by" ? Vector3.one : Vector3.zero);
            switch (t.method)
            {
                case "to":
                    // ValueTo ignores the transform and runs from the number under "from" to the
                    // number under "to", each 0 if missing.
                    t.from = t.kind == Kind.Value ? new Vector3(Number(t.args, "from", 0), 0, 0) : current;
                    t.to = t.kind == Kind.Value ? new Vector3(Number(t.args, "to", 0), 0, 0) : Goal(t, current);
                    break;
                case "add":
                case "by":
                    t.from = current;
                    // Shakes keep the amount as their amplitude. MoveAdd and MoveBy rotate the
                    // amount by the child's rotation, so x moves along its own right axis. ScaleBy
                    // multiplies per axis, so (2,2,2) by (0.5,1,1) gives (1,2,2). RotateBy counts
                    // whole turns, so y 0.25 adds 90 degrees.
                    if (t.kind >= Kind.ShakePosition)
                        t.to = amount;
                    else if (t.kind == Kind.Move)
                        t.to = current + (t.local ? t.target.localRotation : t.target.rotation) * amount;
                    else if (t.kind == Kind.Scale && t.method == "by")
                        t.to = Vector3.Scale(current, amount);
                    else
                        t.to = current + amount * (t.kind == Kind.Rotate && t.method == "by" ? 360 : 1);
                    break;
            }
            Call(t.args["onstart"], t.from.x);
        }

        private float Duration(Tween t)
        {
            // With speed set, every non-shake kind gets its duration from distance over speed:
            // (0,0,0) to (3,4,0) at speed 2 takes 2.5 s, and rotation distance is counted in
            // degrees. Without speed, time is used, with a default of 1 s.
            if (t.args["speed"] != null && t.kind < Kind.ShakePosition)
                return Vector3.Distance(t.from, t.to) / Number(t.args, "speed", 1);
            return Number(t.args, "time", 1);
        }

        private Vector3 Apply(Tween t, float p)
        {
            // The shake amplitude shrinks linearly to zero, with a new random offset around from
            // on each frame. At p 1 the offset is zero, so the child ends at its rest value.
            if (t.kind >= Kind.ShakePosition)
            {
                Vector3 a = t.to * (1 - p);
                Set(t, t.from + new Vector3(UnityEngine.Random.Range(-a.x, a.x), UnityEngine.Random.Range(-a.y, a.y), UnityEngine.Random.Range(-a.z, a.z)));
                return Vector3.zero;
            }
            Vector3 v = Vector3.LerpUnclamped(t.from, t.to, Ease(t.args["easetype"] as string, p));
            Set(t, v);
            return v;
        }

        // To/From/Update 的目标：position/rotation/scale 整体给出，或按 x/y/z 替换当前值的分量；旋转取最短角
        private static Vector3 Goal(Tween t, Vector3 current)
        {
            string key = t.kind == Kind.Move ? "position" : t.kind == Kind.Rotate ? "rotation" : "scale";
            // Missing axes keep the current value: MoveTo with only y 2, starting from (1,0,3),
            // heads to (1,2,3).
            Vector3 goal = t.args[key] is Vector3 v ? v : Axes(t.args, current);
            if (t.kind == Kind.Rotate)
                goal = current + new Vector3(Mathf.DeltaAngle(current.x, goal.x), Mathf.DeltaAngle(current.y, goal.y), Mathf.DeltaAngle(current.z, goal.z));
            return goal;
        }

        private static Vector3 Axes(Hashtable args, Vector3 missing)
        {
            return new Vector3(Number(args, "x", missing.x), Number(args, "y", missing.y), Number(args, "z", missing.z));
        }

        private static float Number(Hashtable args, string key, float missing)
        {
            // A missing key or a null value gives the fallback; any boxed number, such as a
            // double, is converted to float.
            return args[key] == null ? missing : Convert.ToSingle(args[key]);
        }

        private static Vector3 Get(Tween t)
        {
            Transform tr = t.target;
            switch (t.kind)
            {
                case Kind.Move:
                case Kind.ShakePosition:
                    return t.local ? tr.localPosition : tr.position;
                case Kind.Rotate:
                case Kind.ShakeRotation:
                    return t.local ? tr.localEulerAngles : tr.eulerAngles;
                default:
                    // Scale and Value both read localScale; for Value the result is never used.
                    return tr.localScale;
            }
        }

        private static void Set(Tween t, Vector3 v)
        {
            Transform tr = t.target;
            // Value has no case here, so ValueTo never moves the child and only reports through
            // its callbacks.
            switch (t.kind)
            {
                case Kind.Move:
                case Kind.ShakePosition:
                    if (t.local) tr.localPosition = v; else tr.position = v;
                    break;
                case Kind.Rotate:
                case Kind.ShakeRotation:
                    if (t.local) tr.localEulerAngles = v; else tr.eulerAngles = v;
                    break;
                case Kind.Scale:
                case Kind.ShakeScale:
                    tr.localScale = v;
                    break;
            }
        }

        // Lua 函数到来时为 Action；ValueTo 中为 Action<float>
        private static void Call(object callback, float value)
        {
            // Action<float> is checked first; any other callback type is ignored.
            if (callback is Action<float> withValue)
                withValue(value);
            else
                (callback as Action)?.Invoke();
        }

        private static float Ease(string easeType, float p)
        {
            switch (easeType)
            {
                case "linear": return p;
                case "easeInQuad": return p * p;
                case "easeOutQuad": return p * (2 - p);
                case "easeInOutQuad": return p < 0.5f ? 2 * p * p : 1 - 2 * (1 - p) * (1 - p);
                case "easeInSine": return 1 - Mathf.Cos(p * Mathf.PI / 2);
                case "easeOutSine": return Mathf.Sin(p * Mathf.PI / 2);
                case "easeInOutSine": return (1 - Mathf.Cos(p * Mathf.PI)) / 2;
                // The p >= 1 branch lands exactly on 1, because the formula alone stops at about
                // 0.999.
                default: return p >= 1 ? 1 : 1 - Mathf.Pow(2, -10 * p); // easeOutExpo（iTween 的默认）
            }
        }
    }
}
