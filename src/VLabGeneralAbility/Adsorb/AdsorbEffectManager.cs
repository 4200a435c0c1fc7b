/*
 * Builds and tracks ghost copies of a model's meshes. CreateGhostShadow returns the ghost root's
 * instance ID, and every other method looks the ghost up by that ID in _ghosts, where an unknown
 * ID throws KeyNotFoundException. IsGhost keeps existing ghosts out of new copies.
 */
using System.Collections.Generic;
using UnityEngine;

namespace VLabGeneralAbility.Adsorb
{
    /// <summary>
    /// 吸附/虚影效果：虚影 = 物体网格（MeshFilter + MeshRenderer）的副本，材质槽 matIndex 换成边缘光颜色的虚影材质
    /// </summary>
    public class AdsorbEffectManager
    {
        public enum AdsorbEffectType { Outline, ChildLight, mat }

        private readonly Dictionary<int, GameObject> _ghosts = new Dictionary<int, GameObject>();

        public int CreateGhostShadow(string name, GameObject gfx, GameObject parent, bool usePos, Vector3 wPos, Color rimColor, string layer, int matIndex)
        {
            GameObject ghost = new GameObject(name);
            ghost.transform.position = gfx.transform.position;
            ghost.transform.rotation = gfx.transform.rotation;
            // These are set while the root has no parent, so using lossyScale as the local scale
            // gives the same world size. The reparenting below keeps this world pose.
            ghost.transform.localScale = gfx.transform.lossyScale;
            foreach (MeshRenderer renderer in gfx.GetComponentsInChildren<MeshRenderer>())
            {
                MeshFilter filter = renderer.GetComponent<MeshFilter>();
                if (filter == null || IsGhost(renderer.transform))
                    continue;
                // Each piece sits directly under the ghost root, so the model's hierarchy is
                // flattened while every piece keeps its world pose.
                GameObject piece = new GameObject(renderer.name);
                piece.transform.position = renderer.transform.position;
                piece.transform.rotation = renderer.transform.rotation;
                piece.transform.localScale = renderer.transform.lossyScale;
                piece.transform.SetParent(ghost.transform, true);
                piece.AddComponent<MeshFilter>().sharedMesh = filter.sharedMesh;
                // Only the array is copied; the other slots still point at the model's shared
                // materials.
                Material[] materials = (Material[])renderer.sharedMaterials.Clone();
                if (materials.Length <= matIndex)
                    System.Array.Resize(ref materials, matIndex + 1);
                materials[matIndex] = new Material(Shader.Find("VLab/GhostRim")) { color = rimColor };
                piece.AddComponent<MeshRenderer>().sharedMaterials = materials;
            }
            ghost.transform.SetParent(parent.transform, true);
            if (usePos)
                ghost.transform.position = wPos;
            if (!string.IsNullOrEmpty(layer))
            {
                foreach (Transform t in ghost.GetComponentsInChildren<Transform>(true))
                    t.gameObject.layer = LayerMask.NameToLayer(layer);
            }
            _ghosts[ghost.GetInstanceID()] = ghost;
            return ghost.GetInstanceID();
        }

        public void SetParentObj(int id, GameObject obj, string path)
        {
            Transform parent = FindUtility.FindChild(obj.transform, path);
            // Falls back to obj itself when path finds no child, and the ghost keeps its world
            // pose either way.
            _ghosts[id].transform.SetParent(parent != null ? parent : obj.transform, true);
        }

        public void HideEffect(int id)
        {
            _ghosts[id].SetActive(false);
        }

        public void ShowEffect(int id)
        {
            _ghosts[id].SetActive(true);
        }

        public void DisposeEffect(int id)
        {
            // Unity destroys the object at the end of the frame, but the ID stops working at once.
            Object.Destroy(_ghosts[id]);
            _ghosts.Remove(id);
        }

        public void DisposeAllEffect()
        {
            foreach (GameObject ghost in _ghosts.Values)
                Object.Destroy(ghost);
            _ghosts.Clear();
        }

        public void SetAllScale(Vector3 size)
        {
            foreach (GameObject ghost in _ghosts.Values)
                ghost.transform.localScale = size;
        }

        // 不把已有的虚影再复制进新虚影（虚影常挂在物体自身下面）
        private bool IsGhost(Transform t)
        {
            // Walks from t up to the scene root, and ContainsValue scans every ghost at each
            // level.
            for (; t != null; t = t.parent)
                if (_ghosts.ContainsValue(t.gameObject))
                    return true;
            return false;
        }
    }
}
