/*
 * Applies material, texture and material property changes to an entity's GameObject through one
 * CMatCtrl worker. Init builds that worker once from a name. Each other method resolves _entityID
 * to an agent's GameObject via EntityMgr. It does nothing when that object is null (SetRender
 * returns false). Otherwise it forwards its arguments, the object's transform and the optional
 * _path to the matching worker method. Init must run first, because the forwarding methods use
 * _work without checking it for null.
 */
using ASETool;
using Autofac;
using UnityEngine;

namespace IxroTix
{
    /// <summary>
    /// Each instance holds one worker, shared by every call made on that instance.
    /// </summary>
    [RegisterAttribute(Singleton = false)]
    class CMatCtrlAction : CommonAbilityBase, IMatCtrlAction, ISRBindEntity
    {
        /// <summary>
        /// Stays null until Init runs, and is never replaced after it is set.
        /// </summary>
        protected CMatCtrl _work = null;

        /// <summary>
        /// Returns true only on the first call, since a newly constructed object is never null.
        /// Later calls return false and keep the worker built from the first name.
        /// </summary>
        public bool Init(string _name)
        {
            if (_work == null)
            {
                _work = new CMatCtrl(_name);
                return _work != null;
            }
            return false;
        }

        public void ChangeMat(string _matPath, ulong _entityID = 0, string _path = null)
        {
            // _entityID defaults to 0 and _path to null. Both reach the lookup and the worker
            // unchanged, so what those defaults select is decided there.
            GameObject _go = EntityMgr.GetAgentById(_entityID).agentObj;

            // When the agent has no object, the empty branch makes the whole call a silent no-op,
            // with no log and no result.
            if (_go == null)
            {
            }
            else
            {
                _work.ChangeMat(_matPath, _go.transform, _path);
            }
        }

        /// <summary>
        /// Same as the overload above, but _index is passed through to the worker's indexed
        /// overload.
        /// </summary>
        public void ChangeMat(int _index, string _matPath, ulong _entityID = 0, string _path = null)
        {
            GameObject _go = EntityMgr.GetAgentById(_entityID).agentObj;

            if (_go == null)
            {
            }
            else
            {
                _work.ChangeMat(_index, _matPath, _go.transform, _path);
            }
        }

        /// <summary>
        /// Resolves the entity the same way, then hands the texture path to the worker together
        /// with the object's transform.
        /// </summary>
        public void ChangeTexture(string _texPath, ulong _entityID = 0, string _path = null)
        {
            GameObject _go = EntityMgr.GetAgentById(_entityID).agentObj;

            if (_go == null)
            {
            }
            else
            {
                _work.ChangeTexture(_texPath, _go.transform, _path);
            }
        }

        public void ChangeTexture(int _index, string _texPath, ulong _entityID = 0, string _path = null)
        {
            GameObject _go = EntityMgr.GetAgentById(_entityID).agentObj;

            if (_go == null)
            {
            }
            else
            {
                _work.ChangeTexture(_index, _texPath, _go.transform, _path);
            }
        }

        /// <summary>
        /// Adds a property name, so the texture goes to a named property rather than the main one;
        /// both values reach the worker untouched.
        /// </summary>
        public void ChangeTexture(int _index, string _propertyName, string _texPath, ulong _entityID = 0, string _path = null)
        {
            GameObject _go = EntityMgr.GetAgentById(_entityID).agentObj;

            if (_go == null)
            {
            }
            else
            {
                _work.ChangeTexture(_index, _propertyName, _texPath, _go.transform, _path);
            }
        }

        public void SetEmptyMainTexture(int _index, ulong _entityID = 0, string _path = null)
        {
            GameObject _go = EntityMgr.GetAgentById(_entityID).agentObj;

            if (_go == null)
            {
            }
            else
            {
                _work.SetEmptyMainTexture(_index, _go.transform, _path);
            }
        }

        /// <summary>
        /// The only method here that reports an outcome: false when the entity has no object,
        /// otherwise whatever the worker's SetRender returns.
        /// </summary>
        public bool SetRender(ulong _entityID, string _path)
        {
            GameObject _go = EntityMgr.GetAgentById(_entityID).agentObj;

            if (_go == null)
            {
                return false;
            }
            else
            {
                return _work.SetRender(_go.transform, _path);
            }
        }

        public void SetMainColor(int _index, Color _color, ulong _entityID = 0, string _path = null)
        {
            GameObject _go = EntityMgr.GetAgentById(_entityID).agentObj;

            if (_go == null)
            {
            }
            else
            {
                _work.SetMainColor(_index, _color, _go.transform, _path);
            }
        }

        /// <summary>
        /// Colour and property name are forwarded as given; whether the property exists is left to
        /// the worker.
        /// </summary>
        public void SetColor(int _index, string _propertyName, Color _color, ulong _entityID = 0, string _path = null)
        {
            GameObject _go = EntityMgr.GetAgentById(_entityID).agentObj;

            if (_go == null)
            {
            }
            else
            {
                _work.SetColor(_index, _propertyName, _color, _go.transform, _path);
            }
        }

        public void SetFloat(int _index, string _propertyName, float value, ulong _entityID = 0, string _path = null)
        {
            GameObject _go = EntityMgr.GetAgentById(_entityID).agentObj;

            if (_go == null)
            {
            }
            else
            {
                _work.SetFloat(_index, _propertyName, value, _go.transform, _path);
            }
        }

        public void SetMainTextureOffset(int _index, Vector2 _mapOffset, ulong _entityID = 0, string _path = null)
        {
            GameObject _go = EntityMgr.GetAgentById(_entityID).agentObj;

            if (_go == null)
            {
            }
            else
            {
                _work.SetMainTextureOffset(_index, _mapOffset, _go.transform, _path);
            }
        }

        /// <summary>
        /// Offset and scale for a named texture property go to separate worker methods, so changing
        /// one does not reset the other here.
        /// </summary>
        public void SetTextureOffset(int _index, string _propertyName, Vector2 _mapOffset, ulong _entityID = 0, string _path = null)
        {
            GameObject _go = EntityMgr.GetAgentById(_entityID).agentObj;
            
            if (_go == null)
            {
            }
            else
            {
                _work.SetTextureOffset(_index, _propertyName, _mapOffset, _go.transform, _path);
            }
        }

        public void SetTextureScale(int _index, string _propertyName, Vector2 _mapScale, ulong _entityID = 0, string _path = null)
        {
            GameObject _go = EntityMgr.GetAgentById(_entityID).agentObj;

            if (_go == null)
            {
            }
            else
            {
                _work.SetTextureScale(_index, _propertyName, _mapScale, _go.transform, _path);
            }
        }

        /// <summary>
        /// Has the same shape as SetFloat but calls the worker's ChangeFloat, so any difference
        /// between the two lies in the worker.
        /// </summary>
        public void ChangeFloat(int _index, string _propertyName, float _a, ulong _entityID = 0, string _path = null)
        {
            GameObject _go = EntityMgr.GetAgentById(_entityID).agentObj;

            if (_go == null)
            {
            }
            else
            {
                _work.ChangeFloat(_index, _propertyName, _a, _go.transform, _path);
            }
        }
    }
}
