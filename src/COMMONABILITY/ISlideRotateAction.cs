using DRATEDEXTool;
namespace IxroTix
{
    public interface ISlideRotateAction:ISRBindEntity
    {
        bool Init(string path, int axisType);
    }
}
