using ASETool;
using UnityEngine;
namespace IxroTix
{
    public interface ITextureDisplayAction :ISRBindEntity
    {
        bool Init();

        /// <summary>
        /// 绘制贴图key
        /// </summary>
        /// <param name="key"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        bool BindTexture(string key,string path);

        /// <summary>
        /// 构建Display
        /// </summary>
        bool  CreateDisplay(string id, int lenght);


        /// <summary>
        /// 绑定Display key对应Texture
        /// </summary>
        /// <param name="id"></param>
        /// <param name="indexId"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        bool BindDisplay(string id, int indexId, string path);

        /// <summary>
        /// 展示Display字符
        /// </summary>
        void ShowDisplay(string id, string str);    
     }
}
