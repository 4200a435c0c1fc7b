/*
 * Attaches a Gas component to an existing child that has a MeshRenderer, and controls how the gas
 * looks: its visible level, top height, material and blended color. The constructor requires that
 * the child exists and has no Gas yet, then adds and initializes the component. It applies the
 * material at airMatPath and then clears the remembered path, so the caller's next
 * SetContent(string) can still take effect. Materials load either from Resources or from an asset
 * loader, depending on the IVLabCommon setting resolved from the Autofac container.
 */
using Gas;
using LitJson;
using NDVLab.LabFramework;
using System;
using System.IO;
using UnityEngine;

namespace IxroTix
{
    public class CChemicalsGas
    {
        private Gas.Gas _Gas;
        private MeshRenderer _MeshRender = null;
        /// <summary>
        /// Path of the last material applied through SetContent(string); while it is non-empty,
        /// further string-based SetContent calls do nothing.
        /// </summary>
        private string _LastMatPath = string.Empty;

        public CChemicalsGas(GameObject rootGo, string path)
        {
            Transform GasTran = rootGo.transform.Find(path);
            if (GasTran != null)
            {
                if (GasTran.gameObject.GetComponent<Gas.Gas>() != null)
                {
                    // Refuses a second Gas on the same object instead of adding a duplicate
                    // component.
                    throw new InvalidDataException(string.Format("Script gas already exist in path: {0}",path));
                }
                Init(rootGo,GasTran);
                _Gas.Init();
                SetContent(airMatPath);
                // Clearing the path after the default material is applied keeps IsMaterialSet
                // false, so the first later SetContent(string) replaces the default.
                _LastMatPath = string.Empty;
                // Starts hidden, because level 0 deactivates the object in SetLevel.
                SetLevel(0.0f);
            }
            else
            {
                throw new InvalidDataException(string.Format("Path {0} not exist",path));
            }
        }

        public int GetID()
        {
            return _Gas.GetInstanceID();
        }
        /// <summary>
        /// SetLevel设置大小,0=隐藏，1=最顶端
        /// </summary>
        /// <param name="level"></param>
        public void SetLevel(float level)
        {
            // Levels at or below 0.01 deactivate the object, but the level is still passed to
            // SetGaoDu; e.g. 0.005 hides the gas while still recording that height.
            _Gas.gameObject.SetActive(level > 0.01f);
            _Gas.SetGaoDu(level);
        }

        /// <summary>
        /// 设置液体液面的上下高度
        /// </summary>
        /// <param name="level"></param>
        public void SetLiquidLevel(float level)
        {
            _Gas.SetTop(level);
        }

        public void SetContent(string matPath)
        {
            if (!IsMaterialSet())
            {
                Material mat = GetMaterail(matPath);
                if (mat != null)
                {
                    _MeshRender.material = mat;
                    _Gas.SetMaterial(mat);
                }
                // The path is stored even when the material failed to load, so an unloadable path
                // also blocks later material changes.
                _LastMatPath = matPath;
            }
        }

        /// <summary>
        /// 多种气体比例混合，是一种从显示效果出发的处理
        /// mass 没有计算在此，应该另行搞定
        /// </summary>
        /// <param name="colors"></param>
        /// <param name="ratios"></param>
        public void SetContent(Color[] colors,  float[] ratios)
        {
            // Ignores null arrays, arrays of different lengths and empty input.
            if (colors == null || ratios == null || colors.Length != ratios.Length || colors.Length < 1)
            {
                return;
            }
            float sum = 0.0f;
            foreach (var item in ratios)
            {
                sum += item;
            }
            Color c = Color.black;
            c.a = 0.0f;
            // A ratio total near zero would divide by zero, so the color is left unchanged in that
            // case.
            if (sum < 0.00000001f) return;
            // Each channel, alpha included, is a ratio-weighted average: red (1,0,0,1) at ratio 1
            // and blue (0,0,1,1) at ratio 3 give sum 4 and color (0.25,0,0.75,1).
            for (int i = 0; i < colors.Length; i++)
            {
                c.r += colors[i].r * ratios[i] / sum;
                c.g += colors[i].g * ratios[i] / sum;
                c.b += colors[i].b * ratios[i] / sum;
                c.a += colors[i].a * ratios[i] / sum;
            }
            _Gas.SetColor(c);
        }

        public bool IsMaterialSet()
        {
            return !String.IsNullOrEmpty(_LastMatPath);
        }

        public void Destroy()
        {
            // Removes only the Gas component, immediately; the object and its MeshRenderer remain.
            if (_Gas) UnityEngine.Object.DestroyImmediate(_Gas);
        }

        //初始化逻辑
        private void Init(GameObject root,Transform transform)
        {
            if (transform != null)
            {
                GameObject go = transform.gameObject;
                _MeshRender = transform.gameObject.GetComponent<MeshRenderer>();
                if (_MeshRender == null)
                {
                    // SetContent writes into this renderer, so a missing renderer aborts
                    // construction before any component is added.
                    throw new InvalidDataException(string.Format("Script gas denpend on MeshRenderer"));
                }
                _Gas = go.AddComponent<Gas.Gas>();
                _Gas._rongqi = go;
                _Gas._Parent = go;
                _Gas.Speed = 0.01f;
                _Gas.Init();
                _Gas.SetGaoDu(0.5f);
            }
        }

        private static readonly string airMatPath = "Assets/Resources/ElementResource/YaoPin/sunmingde/Materials/Gas_Colorless_Blend.mat";
        #region 加载颜色材质图
        /// <summary>
        /// Returns a new Material copied from the loaded asset, so later changes do not touch the
        /// shared asset; returns null when nothing is found.
        /// </summary>
        private Material GetMaterail(string MatPath)
        {
            Material m = null;
            bool userResource = Autofac.ResolutionExtensions.Resolve<IVLabCommon>(Autofac.DependencyInjection.Container).UseLocalResource;
            if (userResource)
            {
                //临时方案，1.7.5版本替换逻辑
                if(MatPath.StartsWith("Assets/Resources/"))
                {
                    // Resources.Load takes a path relative to a Resources folder and without
                    // extension, so the 17-character Assets/Resources/ prefix and the extension
                    // are removed: Assets/Resources/A/B.mat becomes A/B.
                    MatPath = MatPath.Substring(17);
                    var ext = System.IO.Path.GetExtension(MatPath);
                    if (ext.Length > 0)
                    {
                        MatPath = MatPath.Substring(0, MatPath.Length - ext.Length);
                    }
                }
                Material res = Resources.Load<Material>(MatPath);
                if (res != null) m = new Material(res);
            }
            else
                using (var AssetLoader = new NDVLab.ElementAssetLoader("HuaXueYaoPin"))
                    if (AssetLoader != null)
                    {
                        // The asset loader receives the path unchanged.
                        Material res = AssetLoader.LoadAsset<Material>(MatPath);
                        if (res != null) m = new Material(res);
                    }
            return m;
        }


        #endregion
    }
}
