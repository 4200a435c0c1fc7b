/*
 * Drives a reagent label whose three text lines are TextMeshPro components on named children,
 * created on first access, and whose own mesh can be wrapped around a cylinder. Every text and
 * visibility call goes through Line, so these calls work before any child exists. SetRadius, Bend
 * and UnBend only change state and then call Wrap. Wrap rebuilds the mesh from the vertices it
 * captured the first time it found a mesh, so bending twice does not compound.
 */
using TMPro;
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 试剂标签：三行文字（中文名、化学式、浓度），可逐行显示/隐藏；
    /// Bend 把标签面片（标签自身的 MeshFilter）卷到半径为 radius 的瓶身圆柱上，UnBend 展平
    /// </summary>
    public class ChemistryLabel : MonoBehaviour
    {
        private float _radius;
        private bool _bent;
        /// <summary>
        /// Vertices of the unbent mesh, captured once; every wrap starts from a copy of them.
        /// </summary>
        private Vector3[] _flatVertices;

        public void Initialize(float radius, string chineseName, string chemistryExpression, float concentration, bool hideChemistryExpression, bool hideConcentration)
        {
            // Setting the radius also runs Wrap, and with _bent still false this writes the flat
            // vertices back.
            SetRadius(radius);
            SetContent(chineseName, chemistryExpression, concentration);
            Line("ChemistryExpression").gameObject.SetActive(!hideChemistryExpression);
            Line("Concentration").gameObject.SetActive(!hideConcentration);
        }

        public void SetRadius(float radius)
        {
            _radius = radius;
            Wrap();
        }

        public void SetContent(string chineseName, string chemistryExpression, float concentration)
        {
            SetChineseName(chineseName);
            SetChemistryExpression(chemistryExpression);
            SetConcentration(concentration);
        }

        public void SetChineseName(string chineseName) { Line("ChineseName").text = chineseName; }
        public void SetChemistryExpression(string chemistryExpression) { Line("ChemistryExpression").text = chemistryExpression; }
        /// <summary>
        /// Uses the current culture's float formatting; e.g. 0.1 becomes "0.1mol/L".
        /// </summary>
        public void SetConcentration(float concentration) { Line("Concentration").text = concentration + "mol/L"; }

        public void ShowChineseName() { Line("ChineseName").gameObject.SetActive(true); }
        public void HideChineseName() { Line("ChineseName").gameObject.SetActive(false); }
        public void ShowChemistryExpression() { Line("ChemistryExpression").gameObject.SetActive(true); }
        public void HideChemistryExpression() { Line("ChemistryExpression").gameObject.SetActive(false); }
        public void ShowConcentration() { Line("Concentration").gameObject.SetActive(true); }
        public void HideConcentration() { Line("Concentration").gameObject.SetActive(false); }

        public void Bend()
        {
            _bent = true;
            Wrap();
        }

        public void UnBend()
        {
            _bent = false;
            Wrap();
        }

        // 文字行：标签下同名子物体上的 TextMeshPro，没有则创建
        private TextMeshPro Line(string name)
        {
            Transform line = transform.Find(name);
            if (line == null)
            {
                line = new GameObject(name).transform;
                line.SetParent(transform, false);
            }
            TextMeshPro text = line.GetComponent<TextMeshPro>();
            // The text component is added only if the child lacks one, so repeated calls reuse the
            // same component.
            return text != null ? text : line.gameObject.AddComponent<TextMeshPro>();
        }

        // 卷曲：平面上横向距离 x 变为圆柱上的弧长，顶点 (x, y, z) -> (r·sin(x/r), y, z + r·(1 - cos(x/r)))，圆柱轴在标签后方 r 处
        private void Wrap()
        {
            MeshFilter filter = GetComponent<MeshFilter>();
            if (filter == null || filter.sharedMesh == null)
                return;
            // Captured only once; later changes made to the mesh elsewhere are not picked up.
            if (_flatVertices == null)
                _flatVertices = filter.mesh.vertices;
            // The clone leaves the captured flat vertices untouched for the next wrap.
            Vector3[] vertices = (Vector3[])_flatVertices.Clone();
            // The loop runs only when the label is bent and the radius is positive; otherwise the
            // flat copy is written back unchanged, which is how UnBend restores the mesh.
            for (int i = 0; _bent && _radius > 0 && i < vertices.Length; i++)
            {
                float angle = vertices[i].x / _radius;
                // Example with r = 0.05: a vertex at x = 0.05 gets an angle of 1 rad, so x becomes
                // about 0.042 and z grows by about 0.023, while a vertex at x = 0 stays where it
                // is.
                vertices[i] = new Vector3(_radius * Mathf.Sin(angle), vertices[i].y, vertices[i].z + _radius * (1 - Mathf.Cos(angle)));
            }
            // Reading filter.mesh gives this renderer its own mesh instance, so the shared mesh
            // asset is not edited.
            filter.mesh.vertices = vertices;
        }
    }
}
