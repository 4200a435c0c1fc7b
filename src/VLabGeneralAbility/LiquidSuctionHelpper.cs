/*
 * Shows a liquid column as a child whose vertical scale is the height from 0 to 1, and scrolls its
 * texture each frame to suggest flow. Create must run before SetHeightValue.
 */
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 滴管 / 导管中的液柱：高度（0..1，液柱 localScale.y）随容器液量变化，液柱贴图按流向流动
    /// （1 向上吸，0 / -1 向下放出）
    /// </summary>
    public class LiquidSuctionHelpper : MonoBehaviour
    {
        public float FlowSpeed = 0.5f;

        private GameObject _root;
        private Transform _column;
        private int _direction;

        public float Height => _column == null ? 0f : _column.localScale.y;

        public void SetElementGameObject(GameObject root)
        {
            _root = root;
        }

        public void Create()
        {
            if (_column == null)
            {
                _column = new GameObject("LiquidColumn").transform;
                _column.SetParent(transform, false);
                _column.gameObject.AddComponent<MeshRenderer>().material = new Material(Shader.Find("Standard"));
            }
            SetHeightValue(0f);
        }

        public void SetHeightValue(float level)
        {
            float h = Mathf.Clamp01(level);
            _column.localScale = new Vector3(1f, h, 1f);
            // A height of zero hides the column, which also stops the texture scrolling in Update.
            _column.gameObject.SetActive(h > 0f);
        }

        public void SetDirection(int dir)
        {
            _direction = dir;
        }

        private void Update()
        {
            if (_column == null || !_column.gameObject.activeSelf)
                return;
            Material mat = _column.GetComponent<MeshRenderer>().material;
            // Direction 1 scrolls the offset upward and any other value scrolls it downward; a
            // FlowSpeed of 0.5 moves it half a texture per second.
            mat.mainTextureOffset += new Vector2(0f, (_direction == 1 ? 1f : -1f) * FlowSpeed * Time.deltaTime);
        }
    }
}
