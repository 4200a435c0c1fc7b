/*
 * Exposes clip-based animation control to Lua through an IxroTix.IAnimationCtrlAction that is
 * fetched lazily and cached. CreateAnimation returns an int, and most other calls take an animId;
 * both pass through unchanged. AddEvent is the one method that adapts its input, wrapping a Lua
 * callback in an Action.
 */
using AgentAttributeInCSharp;
using AgentSystem;
using ASETool;
using NLua;

namespace AgentSystemExtension
{
    internal class AgentComponent_VLabAnimationCtrl : AgentComponentBase
    {
        /// <summary>
        /// Cached action, filled on the first read of the property.
        /// </summary>
        IxroTix.IAnimationCtrlAction _action = null;
        IxroTix.IAnimationCtrlAction action
        {
            get
            {
                if (_action == null)
                {
                    _action = ASETool.AgentComponnetBaseExtension.GetAction<IxroTix.IAnimationCtrlAction>(this);
                }
                return _action;
            }
        }
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public bool Bind(ulong entityID)
        {
            return action.Bind(entityID);
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public int CreateAnimation(string Path)
        {
            return action.CreateAnimation(Path);
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void AddCilp(int animId, string clipName, string newClipName, int firstFrame , int lastFrame)
        {
            action.AddCilp(animId, clipName, newClipName, firstFrame, lastFrame);
        }
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void AddEvent(int animId, string clipName, LuaFunction callback, float time)
        {
            // The local named action hides the property, which is why the call below goes through
            // this.action. A null callback yields an Action that does nothing when fired.
            // Owner.insTable is read at the moment the event fires.
            System.Action action = () =>
            {
                callback?.Call(Owner.insTable);
            };
            this.action.AddEvent(animId, clipName, action, time);
        }
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void Play(int animId, string clipName)
        {
            action.Play(animId, clipName);
        }
        /// <summary>
        /// There are two Stop overloads, one taking only animId and one that also names a clip;
        /// each is forwarded to the matching action overload.
        /// </summary>
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void Stop(int animId)
        {
            action.Stop(animId);
        }
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void Stop(int animId, string clipName)
        {
            action.Stop(animId, clipName);
        }
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void Pause(int animId, string clipName)
        {
            action.Pause(animId, clipName);
        }
        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void Resume(int animId, string clipName ,float speed = 1.0f)
        {
            // When the caller omits speed, 1.0f is forwarded.
            action.Resume(animId, clipName, speed);
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.LOCAL, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public void SetUseVirtualtime(int animId, bool value)
        {
            action.SetUseVirtualtime(animId, value);
        }
    }
}
