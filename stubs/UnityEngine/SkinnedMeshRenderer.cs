// Stand-in for UnityEngine.SkinnedMeshRenderer: a renderer of a mesh with blend-shape weights (0-100) kept per index.
using System.Collections.Generic;

namespace UnityEngine
{
    public class SkinnedMeshRenderer : Renderer
    {
        readonly Dictionary<int, float> m_Weights = new Dictionary<int, float>();

        public Mesh sharedMesh { get; set; }

        public float GetBlendShapeWeight(int index) => m_Weights.TryGetValue(index, out var w) ? w : 0;
        public void SetBlendShapeWeight(int index, float value) => m_Weights[index] = value;
    }
}
