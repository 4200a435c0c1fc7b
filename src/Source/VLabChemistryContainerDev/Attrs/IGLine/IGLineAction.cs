/*
 * Declares instances created from an entity id and a path. The int that CreateGLine returns is the
 * first argument of every setter. SetOscilloscopeComponent links an instance to a component by a
 * string id, the same kind of id that IComponentManagerAction uses for components.
 */
using VLabGeneralAbility;
using ASETool;
using UnityEngine;

namespace IxroTix
{
    public interface IGLineAction : ISRBindEntity
    {
        //创建gline实例
        int CreateGLine(ulong _entityID, string _path);
        //激活gline的绘制
        void SetOnOff(int _id, bool _t);
        //激活边框绘制
        void SetDebugBorder(int _id, bool _t);
        //设置数据源
        void SetScreenParam(int _id, Vector2 _v);
        //设置x的缩放
        void SetEnhance(int _id, Vector3 _v);
        //设置偏移
        void SetOffset(int _id, Vector3 _v);
        //设置x的边界
        void SetXBorder(int _id, Vector2 _v);
        //设置y的边界
        void SetYBorder(int _id, Vector2 _v);
        //设置z的边界
        void SetZBorder(int _id, Vector2 _v);
        //设置亮度
        void SetBrightness(int _id, float _f);
        //设置颜色
        void SetColor(int _id, Color _c);
        //控波器组件绑定
        void SetOscilloscopeComponent(int _id,string compId);
    }
}
