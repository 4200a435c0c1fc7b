/*
 * Declares material, texture, colour and shader-property edits on a renderer. After the name-based
 * Init and the entity-and-path SetRender, most members end with an optional entity id (default 0)
 * and path (default null), so a call can leave both out. Many members take an int index plus a
 * property name.
 */
using ASETool;
using UnityEngine;
using System;

namespace IxroTix
{
    public interface IMatCtrlAction : ISRBindEntity
    {
        /// <summary>
        /// Init and SetRender return bool, while the edit members return nothing.
        /// </summary>
        bool Init(string _name);
        bool SetRender(UInt64 _entityID, string _path);
        /// <summary>
        /// This overload takes no index; the next one adds an int index before the material path.
        /// </summary>
        void ChangeMat(string _matPath, UInt64 _entityID = 0, string _path = null);
        void ChangeMat(int _index, string _matPath, UInt64 _entityID = 0, string _path = null);
        void ChangeTexture(string _texPath, UInt64 _entityID = 0, string _path = null);
        void ChangeTexture( int _index, string _texPath, UInt64 _entityID = 0, string _path = null);
        /// <summary>
        /// Adds a property name, so a texture can go to a named slot instead of the main one.
        /// </summary>
        void ChangeTexture(int _index, string _propertyName, string _texPath, UInt64 _entityID = 0, string _path = null);
        void SetEmptyMainTexture(int _index, UInt64 _entityID = 0, string _path = null);
        void SetMainColor(int _index, Color _color, UInt64 _entityID = 0, string _path = null);
        void SetColor(int _index, string _propertyName, Color _color, UInt64 _entityID = 0, string _path = null);
        //设置自变量
        void SetFloat( int _index, string _propertyName, float value , UInt64 _entityID = 0, string _path = null);
        void SetMainTextureOffset( int _index, Vector2 _mapOffset, UInt64 _entityID = 0, string _path = null);
        void SetTextureOffset(int _index, string propertyName , Vector2 _mapOffset, UInt64 _entityID = 0, string _path = null);
        void SetTextureScale(int _index, string _propertyName, Vector2 _mapScale, UInt64 _entityID = 0, string _path = null);
        /// <summary>
        /// Takes the same argument list as SetFloat: index, property name, float, then the optional
        /// entity id and path.
        /// </summary>
        void ChangeFloat(int _index, string _propertyName, float _a, UInt64 _entityID = 0, string _path = null);
    }


}
