/*
 * Tracks whether the camera is in best-angle view and forwards enter and exit requests to an
 * IBestCameraAngleAction, which is looked up from the agent on first use and then cached. mState
 * is checked before each forward. A second EnterBestAngle before an ExitBestAngle returns false
 * without reaching the action, and so does an ExitBestAngle when the view was never entered.
 */
using AgentAttributeInCSharp;
using AgentSystem;
using ASETool;
using IxroTix;

namespace AgentSystemExtension
{
    public class AgentComponent_VLabBestCameraAngle : AgentComponentBase
    {
        private bool mState = false;

        private IBestCameraAngleAction _action;

        private IBestCameraAngleAction action
        {
            get
            {
                if (_action == null)
                {
                    _action = this.GetAction<IBestCameraAngleAction>();
                }
                return _action;
            }
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.NONE, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public bool EnterBestAngle(float distance)
        {
            if (!mState)
            {

                // The flag is set before the action runs, so it stays true even if the action
                // returns false. ExitBestAngle must then be called before another enter can
                // succeed.
                mState = true;
                return action.EnterBestAngle(distance);
            }
            return false;
        }

        public bool IsBestAgnleState()
        {
            return mState;

        }

        public bool ExitBestAngle()
        {
            if (mState)
            {
              
                mState = false;
                return action.ExitBestAngle();
            }
            return false;
        }

        [AgentAttriInFunction(FuncNetPro = FUNCNETPRO.NONE, LuaAccess = LUAACCESSTYPE.PUBLIC)]
        public bool Bind(ulong entityID)
        {
            return action.Bind(entityID);
        }

    }
}
