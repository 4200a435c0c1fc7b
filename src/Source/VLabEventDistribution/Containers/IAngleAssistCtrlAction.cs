/*
 * Declares angle helpers created from a path and an int type. InitSetting returns an int id, and
 * every drawing, line and text member takes that id first.
 */
using ASETool;
using UnityEngine;
using VLabGeneralAbility;

namespace IxroTix
{
    //控制角度
    public interface IAngleAssistCtrlAction : ISRBindEntity
    {
        int InitSetting(string path, int type);

        void SetLineType(int angleID, int linetype);
        //画角度
        void DrawAngle(int angleID, Vector3 point, Vector3 startpoint, Vector3 endpoint, bool angle);
        //设置UI的状态
        void SetUIStatus(int angleID, bool value);
        //设置线的显示状态
        void SetLineStatus(int angleID, bool startLine, bool endLine, bool angle);

        void SetLineWidth(int angleID, float value);

        /// <summary>
        /// Sets the text, its font size and its color together in one call.
        /// </summary>
        void SetAngleText(int angleID, string text, float fontSize, Color _color);


    }
}
