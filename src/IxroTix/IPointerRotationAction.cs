/*
 * Declares path, angle bounds, axis and speed setup, then rotation.
 */
using ASETool;

namespace IxroTix
{
	public interface IPointerRotationAction:ISRBindEntity
	{
		bool Init(string path, float minAngle, float maxAngle, int rotateAxis, float speed);

		bool PointerRotate(float angle);
	}
}
