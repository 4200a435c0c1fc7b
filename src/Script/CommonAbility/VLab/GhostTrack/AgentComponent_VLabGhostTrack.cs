/*
 * Lets an agent create and manage effect objects through an IGhostTrackAction fetched from the
 * agent on first use. Every method forwards its arguments and returns the action's result where
 * there is one. Only Init carries the Lua-access attribute; the remaining methods, including Bind,
 * have none here.
 */
using AgentAttributeInCSharp;
using AgentSystem;
using ASETool;
using IxroTix;
using NLua;
using UnityEngine;

namespace AgentSystemExtension
{
    public class AgentComponent_VLabGhostTrack : AgentComponentBase
    {
        IGhostTrackAction _action = null;
        /// <summary>
        /// The getter retries GetAction while the cache is null and keeps the first non-null
        /// result.
        /// </summary>
        IGhostTrackAction action
        {
            get
            {
                if (_action == null)
                    _action = this.GetAction<IGhostTrackAction>();
                return _action;
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.SUPPORT_IN_LUA)]
        public void Init()
        {
            action.Init();
        }

        /// <summary>
        /// 创建预制体
        /// </summary>
        public int CreateEffect(string _name, ulong _entityID, string _path, bool _usePos = false, Vector3 _wPos = new Vector3(), Color _rimColor = new Color(), string _layer = "", int matIndex = 0)
        {
              // When the optional arguments are omitted, _wPos is the zero vector, _rimColor has
              // all four channels at 0, _usePos is false and matIndex is 0.
              return action.CreateEffect(_name, _entityID, _path, _usePos, _wPos, _rimColor, _layer, matIndex);
        }

        /// <summary>
        /// 设置特效的父物体
        /// </summary>
        public void SetParentObj(int _id, ulong _entityID, string path)
        {
            action.SetParentObj(_id, _entityID, path);
        }

        /// <summary>
        /// 隐藏特效
        /// </summary>
        public void HideEffect(int _id)
        {
            action.HideEffect(_id);
        }

        /// <summary>
        /// 显示特效
        /// </summary>
        public void ShowEffect(int _id)
        {
            action.ShowEffect(_id);
        }

        /// <summary>
        /// 销毁特效
        /// </summary>
        public void DisposeEffect(int _id)
        {
            action.DisposeEffect(_id);
        }

        /// <summary>
        /// 销毁所有特效 
        /// </summary>
        public void DisposeAllEffect()
        {
            action.DisposeAllEffect();
        }
        
        /// <summary>
        /// 缩放
        /// </summary>
        /// <param name="size"></param>
        public void SetAllScale(Vector3 size)
        {
            // The size vector is passed as-is in a single call rather than per effect id.
            action.SetAllScale(size);
        }

        public bool Bind(ulong _entityID)
        {
            return action.Bind(_entityID);
        }
    }
}
