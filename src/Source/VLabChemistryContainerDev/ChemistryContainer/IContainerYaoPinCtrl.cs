/*
 * Declares liquid controls addressed mostly by path string. Create comes with or without a child
 * name, and ChangeModel takes an NLua LuaTable, so model changes can come directly from Lua script
 * data.
 */
using ASETool;
using NLua;

namespace IxroTix
{
    public interface IContainerYaoPinCtrl : ISRBindEntity
    {
        void Create();
        void Create(string childName);
        void Destroy();
        /// <summary>
        /// Takes a raw LuaTable, so the keys and layout it reads are set by the calling Lua script.
        /// </summary>
        void ChangeModel(LuaTable table);

        //瑶瓶液体改变拓扑
        void ChangeLiquidTopology(string path, int topology);

        //改变正面偏移
        void ChangeDoubleSidedBias(string path, float value);

        //获取液面高度
        float GetLiquidLevel(string path);

        //误差值0.005
        float GetLiquidSurfaceYPosition(string path);

        void SetLiquidMaxLevel(string path, float maxLevel);

        void SetLiquidRippleStrength(string path, float strength);

        //设置标识1专属
        void SetLiquidMagnification(float value);
        //设置标识1专属
        void SetFlowSolidMiniShowLevel(string path, float value);
    }

}
