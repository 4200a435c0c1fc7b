/*
 * Wraps Renderer material edits behind a null check. Each public method first calls Check, which
 * logs an error and turns the call into a no-op, or a false result, when the renderer is missing.
 * Material and texture swaps load assets by path through Resources.Load. The setters write colour,
 * float and texture properties on the material in the given slot of r.materials. The overloads
 * without an index act on slot 0.
 */
using UnityEngine;

namespace VLabGeneralAbility.MaterialController
{
    /// <summary>
    /// 材质控制：按资源路径换材质/贴图，设置颜色、浮点属性、贴图偏移/缩放，切换渲染器显隐
    /// </summary>
    public class MaterialController
    {
        private string _name;

        public MaterialController(string name)
        {
            _name = name;
        }

        /// <param name="matPath">Materials下动态读取的路径</param>
        public void ChangeMat(string matPath, Renderer r)
        {
            ChangeMat(0, matPath, r);
        }

        public void ChangeMat(int index, string matPath, Renderer r)
        {
            if (!Check(r))
                return;
            // Renderer.materials hands back an array, so the slot is replaced in that array and
            // the whole array is assigned back; changing the array alone would not reach the
            // renderer. An index past the material count throws.
            Material[] mats = r.materials;
            // Resources.Load returns null for a path it cannot find, which leaves this slot empty.
            mats[index] = Resources.Load<Material>(matPath);
            r.materials = mats;
        }

        public void ChangeTexture(string texPath, Renderer r)
        {
            ChangeTexture(0, texPath, r);
        }

        public void ChangeTexture(int index, string texPath, Renderer r)
        {
            if (Check(r))
                r.materials[index].mainTexture = Resources.Load<Texture>(texPath);
        }

        public void ChangeTexture(int index, string propertyName, string texPath, Renderer r)
        {
            if (Check(r))
                r.materials[index].SetTexture(propertyName, Resources.Load<Texture>(texPath));
        }

        public void SetEmptyMainTexture(int index, Renderer r)
        {
            if (Check(r))
                r.materials[index].mainTexture = null;
        }

        /// <summary>
        /// 切换 MeshRenderer 显示/隐藏，返回切换后的状态
        /// </summary>
        public bool SetRender(Renderer r)
        {
            if (!Check(r))
                return false;
            // This toggles rather than sets, so calling it twice returns the renderer to its first
            // state. A null renderer reports false without toggling.
            r.enabled = !r.enabled;
            return r.enabled;
        }

        public void SetMainColor(int index, Color c, Renderer r)
        {
            if (Check(r))
                r.materials[index].color = c;
        }

        public void SetColor(int index, string propertyName, Color c, Renderer r)
        {
            if (Check(r))
                r.materials[index].SetColor(propertyName, c);
        }

        public void SetFloat(int index, string propertyName, float v, Renderer r)
        {
            if (Check(r))
                r.materials[index].SetFloat(propertyName, v);
        }

        public void SetMainTextureOffset(int index, Vector2 o, Renderer r)
        {
            if (Check(r))
                r.materials[index].mainTextureOffset = o;
        }

        public void SetTextureOffset(int index, string propertyName, Vector2 o, Renderer r)
        {
            if (Check(r))
                r.materials[index].SetTextureOffset(propertyName, o);
        }

        public void SetTextureScale(int index, string propertyName, Vector2 s, Renderer r)
        {
            if (Check(r))
                r.materials[index].SetTextureScale(propertyName, s);
        }

        /// <summary>
        /// 改变材质球色彩透明度：只改颜色属性 propertyName 的 alpha
        /// </summary>
        public void ChangeFloat(int index, string propertyName, float a, Renderer r)
        {
            if (!Check(r))
                return;
            Material mat = r.materials[index];
            // Only the alpha changes, and red, green and blue are read back from the current
            // value. A 0.5 alpha on opaque white gives (1, 1, 1, 0.5).
            Color c = mat.GetColor(propertyName);
            c.a = a;
            mat.SetColor(propertyName, c);
        }

        // 找不到渲染器（路径错误或物体上没有 Renderer）
        private static bool Check(Renderer r)
        {
            // A null renderer is logged on every call, so repeated calls with a bad path each
            // print an error.
            if (r == null)
                Debug.LogError("MaterialController : Renderer is null");
            return r != null;
        }
    }
}
