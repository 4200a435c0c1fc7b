/*
 * Attaches a LineRenderComp to a GameObject, or to a child of it found by path, and passes line
 * setup calls on to that component. Every method uses the instance stored by the constructor.
 * SetProperties first turns integer codes into Unity's LineAlignment and LineTextureMode values.
 */
using UnityEngine;
using VLabGeneralAbility;
namespace IxroTix
{
    class CLineRenderComp
    {
        /// <summary>
        /// The component attached by the constructor; every other method calls it.
        /// </summary>
        LineRenderComp _obj;
        public CLineRenderComp(GameObject obj, string path)
        {
            // A null or empty path attaches the component to obj itself rather than to a child.
            if(string.IsNullOrEmpty(path))
            {
                _obj = obj.AddComponent<LineRenderComp>();
               
            }
            else
            {
                Transform t = FindUtility.FindChild(obj.transform,path);
                // When the path matches no child, only an error is logged and _obj is left
                // unassigned.
                if (t == null)
                {
                    UnityEngine.Debug.LogError("没有找到子物体");
                }
                else
                {
                    _obj = t.gameObject.AddComponent<LineRenderComp>();
                }
            }
          
        }
        public int GetID()
        {
            // Returns the instance ID of the attached component, not of its GameObject.
            return _obj.GetInstanceID();
        }
        public void InitLine(float startWidth,float endWidth, bool isWorld)
        {
            _obj.InitLine(startWidth , endWidth,isWorld);
        }

        public void SetColors(Color _start, Color _end)
        {
           
            _obj.SetColors(_start,_end);
        }

        public void SetPosition(int _index, Vector3 _pos)
        {
            _obj.SetPosition(_index,_pos);
        }
        public void SetPositions(Vector3[] vec)
        {
            _obj.SetPositions(vec);
        }
        public void SetPositionCount(int count)
        {
            _obj.SetPositionCount(count);

        }

        /// <summary>
        /// Out-of-range codes fall back to defaults: for example, _mode 5 gives Stretch and
        /// _alignment 2 gives TransformZ.
        /// </summary>
        public void SetProperties(bool _useWorld, bool _loop, int _alignment, int _mode,int _cornerVerts =0, int _endCapVerts = 0,int _sortOrder = 0)
        {

            LineTextureMode lineTextureMode = LineTextureMode.Stretch;
            // Codes 0 to 3 map in order to Stretch, Tile, DistributePerSegment and
            // RepeatPerSegment.
            switch (_mode)
            {
                case 0:
                    lineTextureMode = LineTextureMode.Stretch; break;
                case 1:
                    lineTextureMode = LineTextureMode.Tile; break;
                case 2:
                    lineTextureMode = LineTextureMode.DistributePerSegment; break;
                case 3:
                    lineTextureMode = LineTextureMode.RepeatPerSegment; break;
                default:
                    lineTextureMode = LineTextureMode.Stretch; break;
            }

            LineAlignment lineAlignment = LineAlignment.TransformZ;
            // Only 0 (TransformZ) and 1 (View) are recognized.
            switch (_alignment)
            {
                case 0:
                    lineAlignment = LineAlignment.TransformZ; break;
                case 1:
                    lineAlignment = LineAlignment.View; break;
                default:
                    lineAlignment = LineAlignment.TransformZ; break;

            }


            _obj.SetProperties(_useWorld, _loop, lineAlignment , lineTextureMode, _cornerVerts, _endCapVerts, _sortOrder);
        }
        public void SetWidth(float _start, float _end)
        {
            _obj.SetWidth( _start,  _end);
        }

    }
}
