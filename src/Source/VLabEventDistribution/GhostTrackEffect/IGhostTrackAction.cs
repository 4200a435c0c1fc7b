/*
 * Declares effects created by name for an entity id and path. CreateEffect returns an int id that
 * is then used to reparent, hide, show or dispose one effect.
 */
using ASETool;
using UnityEngine;

namespace IxroTix
{
    public interface IGhostTrackAction : ISRBindEntity
    {
        void Init();
        /// <summary>
        /// _usePos defaults to false, _wPos and _rimColor default to all-zero values, and matIndex
        /// defaults to 0.
        /// </summary>
        int CreateEffect(string name, ulong _entityID, string _path, bool _usePos = false, Vector3 _wPos = new Vector3(), Color _rimColor = new Color(), string _layer = "", int matIndex = 0);
        void SetParentObj(int _id, ulong _entityID, string path);

        void HideEffect(int _id);
        void ShowEffect(int _id);
        void DisposeEffect(int _id);
        void DisposeAllEffect();
        void SetAllScale(Vector3 size);
    }
}
