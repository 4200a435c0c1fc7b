/*
 * Turns a lab element into a target for the shared BestCameraAngle singleton. Entering finds the
 * element's LookAt child and passes that child's transform, the element's transform and a distance
 * to the singleton. Exiting only tells the singleton to leave.
 */
using UnityEngine;
using VLabGeneralAbility;
namespace IxroTix
{
    public class CBestCameraAngle
    {
        private BestCameraAngle angleObj;
        private GameObject labElement = null;

        public CBestCameraAngle(GameObject obj)
        {
            labElement = obj;
        }

        public bool EnterBestAngle(float distance)
        {
            //首先找到自身的LookAt子节点
            GameObject mLookAtGo = FindUtility.FindChildGameObject(labElement.transform, "GameObjScale/LookAtTrans");
            //然后将子节点的信息传过去
            Singleton<BestCameraAngle>.Instance.EnterBestAngle(mLookAtGo.transform, labElement.transform, distance);
            // True is returned unconditionally, so the result says nothing about whether the
            // LookAt child was found.
            return true;
        }

        public bool ExitBestAngle()
        {
            Singleton<BestCameraAngle>.Instance.ExitBestAngle();
            return true;
        }
    }
}
