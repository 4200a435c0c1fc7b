/*
 * Declares an ISRBindEntity contract: InitMicroscope returns an int, and every other member takes
 * an int id. The adjusters set blur size, two brightness colors, locus mode, time and switch, the
 * multiple, and a Vector4 view offset.
 */
using ASETool;
using UnityEngine;
namespace IxroTix
{
    public interface IMicroscopeCtrlAction:ISRBindEntity
    {
        int InitMicroscope(string path);
        void SetMicroscopeEffect(int id, string subpath);//初始化时赋值
        void RemoveMicroscopeEffect(int id);
        void AdjustBlurSize(int id, int valus);
        void AdjustBrightness(int id, Color bgColor, Color cellColor);
        void AdjustLocusMode(int id, int mode);
        void AdjustLocusTime(int id, float time);
        void AdjustMicroscopeMultiple(int id, float multiple);
        void AdjustViewOffect(int id, Vector4 offect);
        void AdjustLocusSwitch(int id, bool open); //智能监制-切片移动轨迹设置
    }
}
