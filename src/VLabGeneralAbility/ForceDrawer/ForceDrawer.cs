/*
 * A plain class, not a component, that owns force systems, each anchored to a transform, and the
 * forces inside them, each drawn as a GameObject with LineRenderers. System and force ids come
 * from two counters that start at 1 and are never reused; -1 means the call failed. Any change to
 * a force destroys its arrow and redraws it from the current setting. Has checks that a force
 * belongs to the given system, so most operations need both ids.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace VLabGeneralAbility.ForceDrawer
{
    /// <summary>
    /// 受力图：力系统锚定在一个物体上；每个力是一支箭头（LineRenderer，物体名为力的名字），从子物体 targetPointName
    /// （为空则锚点本身）沿 forceDirection 画出，长度即力的大小，颜色、线宽、实线（FULL）/虚线（DASH，贴图平铺）按设置；
    /// 箭头末段（最后五分之一）为子物体 Head，由三倍线宽收成尖。力的编号在所有系统间唯一。
    /// 线型：SimpleLine 普通材质，LightShine 发光材质。
    /// </summary>
    public class ForceDrawer
    {
        /// <summary>
        /// The setting's type decides the texture mode (DASH tiles, the others stretch). A separate
        /// per-force style, changed through ChangeLineType, decides the material.
        /// </summary>
        public enum LineType { FULL, DASH, SimpleLine, LightShine }

        public class ForceSetting
        {
            public LineType type;
            public string targetPointName;
            public string forceName;
            public float width;
            public Color color;
            public Vector3 forceDirection;
        }

        private class Force
        {
            public int sysId;
            public ForceSetting setting;
            /// <summary>
            /// Until ChangeLineType is called, every force is drawn with Unlit/Color.
            /// </summary>
            public LineType style = LineType.SimpleLine;
            public GameObject arrow;
        }

        private class ForceSystem
        {
            public Transform anchor;
            /// <summary>
            /// Stored only; drawing never reads it.
            /// </summary>
            public Vector3 vec;
        }

        private readonly Dictionary<int, ForceSystem> systems = new Dictionary<int, ForceSystem>();
        private readonly Dictionary<int, Force> forces = new Dictionary<int, Force>();
        private int nextSysId = 1;
        private int nextForceId = 1;

        public int CreateForceSystem(Transform _tran, Vector3 _vec)
        {
            if (_tran == null)
            {
                Debug.LogError("ForceDrawer error : no object for the force system");
                return -1;
            }
            systems.Add(nextSysId, new ForceSystem { anchor = _tran, vec = _vec });
            // The post-increment returns the id just stored and moves the counter on.
            return nextSysId++;
        }

        public int CreateForce(int _sysId, ForceSetting _fs)
        {
            if (!systems.ContainsKey(_sysId))
                return -1;
            var force = new Force { sysId = _sysId, setting = _fs };
            forces.Add(nextForceId, force);
            Draw(force);
            return nextForceId++;
        }

        public int[] CalculateAllForce(int _sysId, ForceSetting[] _fsArray, ForceSetting[] _rFsArray)
        {
            // Ids come back in order: the forces from _fsArray, then those from _rFsArray. If the
            // system does not exist, every entry is -1.
            return _fsArray.Concat(_rFsArray).Select(fs => CreateForce(_sysId, fs)).ToArray();
        }

        /// <summary>合力：f1 与 f2 的方向（大小）相加，其余按 _rFs 画</summary>
        public int CalculateResultantForce(int _sysId, int _f1ID, int _f2ID, ForceSetting _rFs)
        {
            if (!Has(_sysId, _f1ID) || !Has(_sysId, _f2ID))
                return -1;
            // Writes into the caller's setting object. Example: (1,0,0) + (0,2,0) gives (1,2,0),
            // so the arrow's length is the length of that sum.
            _rFs.forceDirection = forces[_f1ID].setting.forceDirection + forces[_f2ID].setting.forceDirection;
            return CreateForce(_sysId, _rFs);
        }

        public void UpdateForce(int _sysId, int _forceID, ForceSetting _fs)
        {
            if (!Has(_sysId, _forceID))
                return;
            // Replaces the whole setting, which affects name, anchor point, width, color and
            // direction, then redraws.
            forces[_forceID].setting = _fs;
            Draw(forces[_forceID]);
        }

        public void ChangeLineType(int _lineID, LineType _type)
        {
            // Looks the force up by id alone, with no check of its system.
            if (!forces.TryGetValue(_lineID, out Force force))
                return;
            force.style = _type;
            Draw(force);
        }

        public bool DestroyForce(int _sysId, int _id)
        {
            if (!Has(_sysId, _id))
                return false;
            // Destroying the arrow also removes its Head child. Unity completes this at the end of
            // the frame.
            Object.Destroy(forces[_id].arrow);
            return forces.Remove(_id);
        }

        public bool DestroyForceSystem(int _sysId)
        {
            // Collects the ids first, because DestroyForce removes entries from forces while the
            // loop runs.
            foreach (int id in forces.Where(f => f.Value.sysId == _sysId).Select(f => f.Key).ToList())
                DestroyForce(_sysId, id);
            return systems.Remove(_sysId);
        }

        public void DestroyAllForceSystem()
        {
            foreach (int id in systems.Keys.ToList())
                DestroyForceSystem(id);
        }

        private bool Has(int sysId, int forceId)
        {
            return forces.TryGetValue(forceId, out Force force) && force.sysId == sysId;
        }

        private void Draw(Force force)
        {
            Object.Destroy(force.arrow);
            ForceSetting s = force.setting;
            Transform anchor = systems[force.sysId].anchor;
            // Falls back to the anchor itself when the child lookup returns null.
            Transform at = FindUtility.FindChild(anchor, s.targetPointName) ?? anchor;
            force.arrow = new GameObject(s.forceName);
            force.arrow.transform.SetParent(at, false);
            // Resets the world rotation. Because the line uses local space, the direction then
            // lines up with world axes, though the parent's scale still applies.
            force.arrow.transform.rotation = Quaternion.identity;
            Line(force.arrow, force, Vector3.zero, s.forceDirection, s.width, s.width);
            var head = new GameObject("Head");
            head.transform.SetParent(force.arrow.transform, false);
            // The head runs from 80% to 100% of the direction and narrows from 3× the width to 0.
            // Example: for direction (0,5,0), the shaft spans 0→5 and the head spans 4→5.
            Line(head, force, s.forceDirection * 0.8f, s.forceDirection, s.width * 3, 0);
        }

        private static void Line(GameObject go, Force force, Vector3 from, Vector3 to, float startWidth, float endWidth)
        {
            LineRenderer line = go.AddComponent<LineRenderer>();
            line.useWorldSpace = false;
            line.positionCount = 2;
            line.SetPositions(new[] { from, to });
            line.startWidth = startWidth;
            line.endWidth = endWidth;
            line.startColor = line.endColor = force.setting.color;
            line.textureMode = force.setting.type == LineType.DASH ? LineTextureMode.Tile : LineTextureMode.Stretch;
            // Each call creates a new material, so every line has its own.
            line.sharedMaterial = new Material(Shader.Find(force.style == LineType.LightShine ? "Particles/Additive" : "Unlit/Color"));
            line.sharedMaterial.color = force.setting.color;
        }
    }
}
