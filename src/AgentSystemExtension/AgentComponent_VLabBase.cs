/*
 * Generic base that gives subclasses a protected action property of the type argument, fetched
 * through GetAction on first read and then cached, with ActionInterface constrained to
 * ASETool.ISRBindEntity.
 */
using IxroTix;
using AgentSystem;
using AgentAttributeInCSharp;
using UnityEngine;
using ASETool;
using NLua;

namespace AgentSystemExtension
{
    public class AgentComponent_VLabBase<ActionInterface> : AgentComponentBase where ActionInterface : ASETool.ISRBindEntity
    {
        ActionInterface _action = default(ActionInterface);
        protected ActionInterface action
        {
            get
            {
                if (_action == null)
                {
                    _action = ASETool.AgentComponnetBaseExtension.GetAction<ActionInterface>(this);
                }
                return _action;
            }
        }
    }
}
