/*
 * Holds the state of one solid chemical lump: drug id, mass, temperature, electric potential and
 * the container it sits in. Each of the three quantities has one Notify listener. Setting a
 * property stores the value, and the listener fires once the change since its last report reaches
 * its step. TransToContainer and PickUpSoild reparent the transform, while the Bind methods only
 * record containers. InitBullet registers a child collider with BulletPhysics, and SetBulletActive
 * and Destroy act on that collider only after InitBullet has set it.
 */
using System;
using UnityEngine;
using VLabGeneralAbility;

namespace ASEAgentClipObject
{
    /// <summary>
    /// 固体化学物块：药品、质量、温度、电势及所在容器；质量等变化达到步长时通知；可转移到别的容器
    /// </summary>
    public class SolidParticle : MonoBehaviour
    {
        // 一个数值的监听：变化达到 step 时以新值回调
        private class Notify
        {
            public Action<float> Callback;
            public float Step;
            /// <summary>
            /// Baseline that changes are measured from; it is set at registration and again at each
            /// callback.
            /// </summary>
            public float Reported;

            public void Check(float value)
            {
                // Fires only once the value has moved at least Step from the last reported value,
                // then makes that value the new baseline; e.g. Reported 10 and Step 0.5: 10.3
                // stays silent, while 10.6 fires and becomes the baseline. A Step of 0 fires on
                // every set, even an unchanged one.
                if (Callback != null && Mathf.Abs(value - Reported) >= Step)
                {
                    Reported = value;
                    Callback(value);
                }
            }
        }

        private string _artComponentID;
        private float _mass;
        /// <summary>
        /// Starts at 20, and Init does not change it.
        /// </summary>
        private float _temperature = 20;
        private float _potential;
        private readonly Notify _massNotify = new Notify();
        private readonly Notify _temperatureNotify = new Notify();
        private readonly Notify _potentialNotify = new Notify();
        private Action<string> _transCallback;
        private Collider _bullet;

        public int DrugId { get; private set; }
        public Container Container { get; private set; }
        public Container TransFrom { get; private set; }
        public Container TransTo { get; private set; }
        public string BulletGuid { get; private set; }

        /// <summary>
        /// The value is stored before the check, so a callback that reads Mass sees the new value.
        /// </summary>
        public float Mass { get { return _mass; } set { _mass = value; _massNotify.Check(value); } }
        public float Temperature { get { return _temperature; } set { _temperature = value; _temperatureNotify.Check(value); } }
        public float ElectricPotential { get { return _potential; } set { _potential = value; _potentialNotify.Check(value); } }

        /// <summary>
        /// Writes the mass field directly, so the initial amount never fires the mass callback.
        /// </summary>
        internal void Init(int drugId, float amount, string artComponentID)
        {
            DrugId = drugId;
            _mass = amount;
            _artComponentID = artComponentID;
        }

        public string GetArtComponentID()
        {
            return _artComponentID;
        }

        /// <summary>
        /// Records the container without reparenting; the result only reports whether c was
        /// non-null, and a null c still clears Container.
        /// </summary>
        public bool BindContainer(Container c)
        {
            Container = c;
            return c != null;
        }

        /// <summary>
        /// Only stores both ends of a transfer; the result depends on from alone, so a null to
        /// still returns true.
        /// </summary>
        public bool BindTransToContainer(Container from, Container to)
        {
            TransFrom = from;
            TransTo = to;
            return from != null;
        }

        public bool RegisterMassAction(Action<float> cb, float step)
        {
            return Register(_massNotify, cb, step, _mass);
        }

        public bool RegisterTemperatureAction(Action<float> cb, float step)
        {
            return Register(_temperatureNotify, cb, step, _temperature);
        }

        public bool RegisterElectricPotentialAction(Action<float> cb, float step)
        {
            return Register(_potentialNotify, cb, step, _potential);
        }

        /// <summary>
        /// 移入容器 c（成为其子物体），以容器的 guid 回调
        /// </summary>
        public bool TransToContainer(Container c, string guid)
        {
            if (c == null)
            {
                return false;
            }
            // worldPositionStays true keeps the particle at the same place in the world while it
            // becomes a child of the container.
            transform.SetParent(c.transform, true);
            Container = c;
            // Called with the guid that was passed in, and only after Container has been updated.
            _transCallback?.Invoke(guid);
            return true;
        }

        public void TransToContainerCallback(Action<string> cb)
        {
            _transCallback = cb;
        }

        /// <summary>
        /// 拾取：离开所在容器
        /// </summary>
        public void PickUpSoild()
        {
            // Detaching to the scene root keeps the world position; Container becomes null.
            transform.SetParent(null, true);
            Container = null;
        }

        /// <summary>
        /// 在 path 子物体的碰撞体上加入粒子物理（Bullet）碰撞，标记为 guid
        /// </summary>
        public bool InitBullet(string path, string guid)
        {
            Transform t = FindUtility.FindChild(transform, path);
            if (t == null)
            {
                Debug.LogError("SolidParticle: no child " + path);
                return false;
            }
            // An existing collider on the child is reused; a BoxCollider is added only when the
            // child has none.
            _bullet = t.GetComponent<Collider>();
            if (_bullet == null)
            {
                _bullet = t.gameObject.AddComponent<BoxCollider>();
            }
            BulletGuid = guid;
            BulletPhysics.SetBody(_bullet, true);
            return true;
        }

        public bool SetBulletActive(bool active)
        {
            // Returns false until InitBullet has found or added a collider.
            if (_bullet == null)
            {
                return false;
            }
            _bullet.enabled = active;
            BulletPhysics.SetBody(_bullet, active);
            return true;
        }

        public void Destroy()
        {
            if (_bullet != null)
            {
                BulletPhysics.SetBody(_bullet, false);
            }
            // The collider is unregistered first; Object.Destroy(this) then removes only this
            // component, not its GameObject.
            Destroy(this);
        }

        /// <summary>
        /// One listener per quantity: a new registration replaces the old callback and step, and
        /// the baseline is the current value, so only later changes count. A null cb clears the
        /// listener and returns false.
        /// </summary>
        private static bool Register(Notify n, Action<float> cb, float step, float value)
        {
            n.Callback = cb;
            n.Step = step;
            n.Reported = value;
            return cb != null;
        }
    }
}
