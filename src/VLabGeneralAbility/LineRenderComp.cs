/*
 * Thin wrapper over a LineRenderer that InitLine adds to this object. Every other method writes to
 * that renderer, so InitLine must run first.
 */
using UnityEngine;

namespace VLabGeneralAbility
{
    /// <summary>
    /// 画线：挂载物体上 LineRenderer 的前端
    /// </summary>
    public class LineRenderComp : MonoBehaviour
    {
        private LineRenderer line;

        public void InitLine(float startWidth, float endWidth, bool isWorld)
        {
            // Each call adds a LineRenderer instead of looking up an existing one.
            line = gameObject.AddComponent<LineRenderer>();
            line.startWidth = startWidth;
            line.endWidth = endWidth;
            line.useWorldSpace = isWorld;
        }

        public void SetColors(Color start, Color end)
        {
            line.startColor = start;
            line.endColor = end;
        }

        public void SetPosition(int index, Vector3 pos)
        {
            // The index must be below the current position count, which is set through
            // SetPositionCount or SetPositions.
            line.SetPosition(index, pos);
        }

        public void SetPositions(Vector3[] vec)
        {
            // The count is set from the array first, so all points fit and no stale points remain.
            line.positionCount = vec.Length;
            line.SetPositions(vec);
        }

        public void SetPositionCount(int count)
        {
            line.positionCount = count;
        }

        public void SetProperties(bool useWorld, bool loop, LineAlignment alignment, LineTextureMode mode, int cornerVerts, int endCapVerts, int sortOrder)
        {
            // cornerVerts and endCapVerts add vertices that round the joints and ends; sortOrder
            // sets the draw order within the sorting layer.
            line.useWorldSpace = useWorld;
            line.loop = loop;
            line.alignment = alignment;
            line.textureMode = mode;
            line.numCornerVertices = cornerVerts;
            line.numCapVertices = endCapVerts;
            line.sortingOrder = sortOrder;
        }

        public void SetWidth(float start, float end)
        {
            line.startWidth = start;
            line.endWidth = end;
        }
    }
}
