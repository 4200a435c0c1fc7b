/*
 * Declares Init, which binds an int type and five paths, followed by notifications for focus
 * length and position changes.
 */
using ASETool;
using VLabGeneralAbility;

namespace IxroTix
{
    /// <summary>
    /// 透镜接口
    /// </summary>
    public interface IConvexLensAction : ISRBindEntity
    {
        void Init(int type, string path, string front, string back, string target, string screen);
        void OnFocusLengthChanged(float s);
        void OnPositionChanged();
    }
}
