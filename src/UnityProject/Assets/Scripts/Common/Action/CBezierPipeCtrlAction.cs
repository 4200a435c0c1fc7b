/*
 * Builds Bezier pipe meshes on the bound object GO and keeps each controller under the ID it
 * reports. Init validates the smoothness counts before anything is constructed. It then registers
 * the controller and configures it with the directions, radius and update flag. The returned ID is
 * what UpdateMesh needs later, and every failure path, bad counts included, returns int.MinValue.
 */
using System.Collections.Generic;
using UnityEngine;
using SRVLLogicAction;
using Autofac;
using UnityEngine.UI;
using ASETool;
using IxroTix;

namespace IxroTix
{
    [Register(Singleton = false)]
    internal class CBezierPipeCtrlAction : CommonAbilityBase, IBezierPipeCtrlAction, ISRBindEntity
    {
        private Dictionary<int, CBezierPipeCtrl> BezierList = new Dictionary<int, CBezierPipeCtrl>();

        /// <summary>
        /// 初始化修改参数
        /// </summary>
        /// <param name="path">母物体的相对路径</param>
        /// <param name="point1Path">点1坐标相对于母物体的相对路径</param>
        /// <param name="point2Path">点2坐标相对于母物体的相对路径</param>
        /// <param name="point1Dir">点1附近方向指向</param>
        /// <param name="point2Dir">点2附近方向指向</param>
        /// <param name="cornerScale">点1,点2附近调整幅度</param>
        /// <param name="cornerStep">转角平滑度</param>
        /// <param name="circleStep">圆截面平滑度</param>
        /// <param name="radius">半径</param>
        /// <param name="isUpdate">是否允许实时更新</param>
        /// <returns></returns>
        public int Init(string path, string bodyGoPath, string point1Path, string point2Path, Vector3 point1Dir, Vector3 point2Dir, float cornerScale, int cornerStep, int circleStep, float radius, bool isUpdate)
        {
            // cornerStep must lie in 1..100. For example, 0 or 101 returns int.MinValue before any
            // controller is created.
            if (cornerStep < 1 || cornerStep > 100)
            {
                return int.MinValue;
            }
            // circleStep must lie in 2..100, so a cross-section has at least two steps and a value
            // of 1 is rejected.
            if (circleStep < 2 || circleStep > 100)
            {
                return int.MinValue;
            }


            var bezier = new CBezierPipeCtrl(GO, path, bodyGoPath,point1Path, point2Path);
            if (bezier != null && bezier.GetID() != int.MinValue)
            {
                // The controller is registered before Init configures it. A repeated ID makes Add
                // throw ArgumentException, and Init does not run.
                BezierList.Add(bezier.GetID(), bezier);
                bezier.Init(point1Dir, point2Dir, cornerScale, cornerStep, circleStep, radius, isUpdate);
                return bezier.GetID();
            }

            return int.MinValue;
        }

        /// <summary>
        /// 实例化时isUpdate为true则使用，否则调用无效
        /// </summary>
        /// <param name="bezierId"></param>
        public void UpdateMesh(int bezierId)
        {
            var bezier = GetBezier(bezierId);
            if (bezier != null)
            {
                bezier.UpdateMesh();
            }
        }

        private CBezierPipeCtrl GetBezier(int id)
        {
            // An unknown id gives null, and UpdateMesh then does nothing.
            if (!BezierList.ContainsKey(id))
            {
                return null;
            }

            return BezierList[id];
        }
    }

}
