// Stand-in for TextMeshPro's 3D text component (TMPro.TextMeshPro, an engine package): the text, its size and
// colour as plain state. Nothing is drawn.
using UnityEngine;

namespace TMPro
{
    public class TextMeshPro : MonoBehaviour
    {
        public string text { get; set; } = "";
        public float fontSize { get; set; } = 36;
        public Color color { get; set; } = Color.white;
    }
}
