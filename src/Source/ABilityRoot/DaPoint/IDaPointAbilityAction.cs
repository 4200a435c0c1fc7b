/*
 * Declares an ability set up through Init, then played at a position and direction, stopped or
 * recycled, with begin and end Action callbacks and a check distance.
 */
using ASETool;
using System;
using UnityEngine;

namespace IxroTix
{
    public interface IDaPointAbilityAction : ISRBindEntity
    {    //打点参数设置接口
         
        void Init(string path,float rat,float pointBeginValue, float pointEndValue,int action);

        void PlayDaPoint(Vector3 pos,Vector3 direction);

        void StopDaPoint();

        void RecyclePoint();

        void SetBegintCallBack(Action action);

        void SetEndCallBack(Action action);

        void SetCheckDistance(float distance);
    }
}
