/*
 * Declares a projector created for an entity id and _CarPath that returns an int. Its screen-plane
 * and camera setters take no id and each return bool.
 */
using ASETool;
using UnityEngine;

namespace IxroTix
{
    public interface IHologramAction : ISRBindEntity
    {
        int CreateProjector(ulong _entityID, string _CarPath);
        bool SetScreenPlaneRotate(Vector3 angle);

        //设置投影平面缩放
        bool SetScreenPlaneScale(float scale);
        //设置相机FieldOfView
        bool SetCamFieldOfView(int value);
        //设置投影平面位移
        bool SetScreenPlanePos(Vector3 pos);
        //设置ViewportRect
        bool SetCamViewportRect(float x,float y);
    }
}
