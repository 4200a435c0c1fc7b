/*
 * Tracks friction between this shell's trigger and each FrictionInfo it touches, keeping a
 * separate Rub state for each one. Contacts are counted per FrictionInfo, so an object with
 * several colliders ends contact only when its last collider leaves. Each frame, if this object
 * moved (and in mode 0 the left mouse button is held), the time is recorded. Once count such
 * frames fall within the last time seconds, rubbing begins, the on callbacks then fire every time
 * seconds, and rubbing ends after time seconds without movement or when contact ends. Each event
 * calls this shell's callback and the other FrictionInfo's. InitFriction must run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 摩擦外壳：碰着 FrictionInfo 时数自己移动了的帧，time 秒内够 count 帧即开始摩擦；
    /// 之后每 time 秒回调一次摩擦中（摩擦生热），离开或 time 秒没有摩擦即结束。
    /// 回调 (对方实体 Id, 对方路径, 自己的路径)，并让对方 FrictionInfo 回调它自己的
    /// </summary>
    public class FrictionTouch : TouchShell
    {
        /// <summary>
        /// 与一个 FrictionInfo 的摩擦状态
        /// </summary>
        private class Rub
        {
            /// <summary>
            /// Times of the frames in which this object moved, trimmed to the last time seconds.
            /// </summary>
            public readonly List<float> moves = new List<float>();
            public bool rubbing;
            /// <summary>
            /// Time of the most recent movement, used to end rubbing after a pause.
            /// </summary>
            public float lastMove;
            /// <summary>
            /// The time at which the next on callback is due.
            /// </summary>
            public float next;
            /// <summary>
            /// How many of this FrictionInfo's colliders are inside the trigger right now.
            /// </summary>
            public int contacts;
        }

        private float time;     // 间隔时间
        private int count;      // 摩擦阈值
        private int mode;       // 0 - 通过按键触发，1 - 通过范围触发
        private Vector3 lastPosition;
        private readonly Dictionary<FrictionInfo, Rub> rubs = new Dictionary<FrictionInfo, Rub>();
        private Action<ulong, string, string> beginAction;
        private Action<ulong, string, string> onAction;
        private Action<ulong, string, string> endAction;

        public void InitFriction(ulong entityID, string path, float time, int count)
        {
            MakeShell();
            EntityId = entityID;
            Path = path;
            this.time = time;
            this.count = count;
            // Sets the baseline position, so the first Update compares against where the object
            // stood at Init.
            lastPosition = transform.position;
        }

        public void SetFrictionMode(int mode)
        {
            this.mode = mode;
        }

        public void SetOnFriction(Action<ulong, string, string> firction)
        {
            onAction = firction;
        }

        public void SetOnBenginFriction(Action<ulong, string, string> firction)
        {
            beginAction = firction;
        }

        public void SetOnEndFriction(Action<ulong, string, string> firction)
        {
            endAction = firction;
        }

        private void OnTriggerEnter(Collider other)
        {
            FrictionInfo info = other.GetComponentInParent<FrictionInfo>();
            // The first collider of a FrictionInfo creates its state, and any further colliders
            // only raise the contact count.
            if (info != null && !rubs.ContainsKey(info))
            {
                rubs.Add(info, new Rub());
            }
            if (info != null)
                rubs[info].contacts++;
        }

        private void OnTriggerExit(Collider other)
        {
            FrictionInfo info = other.GetComponentInParent<FrictionInfo>();
            // The state is dropped only when the last collider leaves. End callbacks fire only if
            // rubbing had actually begun.
            if (info != null && rubs.TryGetValue(info, out Rub rub) && --rub.contacts == 0)
            {
                rubs.Remove(info);
                if (rub.rubbing)
                {
                    endAction?.Invoke(info.EntityId, info.Path, Path);
                    info.endAction?.Invoke(EntityId, Path, info.Path);
                }
            }
        }

        private void Update()
        {
            // Only mode 1 skips the mouse check, so any other value acts like mode 0.
            bool moved = transform.position != lastPosition && (mode == 1 || Input.GetMouseButton(0));
            lastPosition = transform.position;
            float now = Time.time;
            foreach (var pair in rubs.ToList())
            {
                FrictionInfo info = pair.Key;
                Rub rub = pair.Value;
                if (moved)
                {
                    rub.moves.Add(now);
                    rub.lastMove = now;
                }
                // Example: with time = 1 and count = 5, five moving frames within the last second
                // start the rubbing.
                rub.moves.RemoveAll(t => now - t > time);
                if (!rub.rubbing)
                {
                    // Also requires movement in this frame, so an old window alone cannot start
                    // rubbing.
                    if (moved && rub.moves.Count >= count)
                    {
                        rub.rubbing = true;
                        // The first on callback comes one interval after rubbing begins.
                        rub.next = now + time;
                        beginAction?.Invoke(info.EntityId, info.Path, Path);
                        info.beginAction?.Invoke(EntityId, Path, info.Path);
                    }
                }
                else if (now - rub.lastMove > time)
                {
                    // Time seconds without movement ends rubbing. Moves are cleared, so rubbing
                    // can restart only after count new moving frames.
                    rub.rubbing = false;
                    rub.moves.Clear();
                    endAction?.Invoke(info.EntityId, info.Path, Path);
                    info.endAction?.Invoke(EntityId, Path, info.Path);
                }
                else if (now >= rub.next)
                {
                    // Adds to the previous due time instead of now, which keeps a fixed rhythm.
                    // After a long frame it catches up one callback per frame.
                    rub.next += time;
                    onAction?.Invoke(info.EntityId, info.Path, Path);
                    info.onAction?.Invoke(EntityId, Path, info.Path);
                }
            }
        }
    }
}
