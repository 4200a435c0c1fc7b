/*
 * Highlights or flashes a bound object in a color. It can also create sub-highlighters from a
 * path, whose int id selects them in the Sub* members, which mirror the whole-object calls.
 */
using ASETool;
using UnityEngine;

namespace IxroTix
{
    public interface IHighlighterAction : ISRBindEntity
    {
        bool highlighted { get; }

        void Highlight(bool isOn, Color color);

        /// <summary>
        /// When time is omitted it is 2; FlashTime takes an extra overTime value.
        /// </summary>
        void Flash(bool isOn, Color formColor, Color toColor, float time = 2f);

        void FlashTime(Color formColor, Color toColor, float time, float overTime);

        void UpdateVRTK_Mesh();

        /// <summary>
        /// 设置未高亮的节点，如果未设置则高亮该节点下所有子节点
        /// </summary>
        /// <param name="childPath"></param>
        void SetNonHighlighter(string childPath);

        int CreateSubHighlighter(string path);
        void SubHighlight(int Highid, bool isOn, Color color);

        void SubFlash(int Highid, bool isOn, Color formColor, Color toColor, float time = 2f);

        void SubFlashTime(int Highid, Color formColor, Color toColor, float time, float overTime);

        void UpdateVRTK_Mesh(int Highid);

        void SetNonHighlighter(int Highid, string childPath);
    }
}
