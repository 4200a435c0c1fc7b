/*
 * Connects one host GameObject to the shared InteractAbilitySystem singleton. The first group of
 * methods passes this.GO into the system. The rest look up the actor for this.GO on every call and
 * return false or do nothing while GetActor yields null, so they take effect only once the system
 * holds an actor for the object.
 */
using System;
using ASETool;
using VLabInteractiveAbility.ActorSystem;
using Autofac;
namespace IxroTix
{
[Autofac.RegisterAttribute(Singleton = false)]
class CInteractAbilityAction : CommonAbilityBase, IInteractAbilityAction, ISRBindEntity
{
    public bool InitConfig(string path)
    {
        return InteractAbilitySystem.Instance.InitConfig(path);
    }

    public bool AddInteractAbility(string interactName)
    {
        return InteractAbilitySystem.Instance.AddInteractAbility(this.GO, interactName);
    }

    public bool AddInteractCollider(string path, string type)
    {
        return InteractAbilitySystem.Instance.AddInteractCollider(this.GO,path,type);
    }

    public bool SetInteractAttrbute(string name, object val)
    {
        return InteractAbilitySystem.Instance.SetInteractAttrbute(this.GO,name,val);
    }

    public void RemoveInteractAbility(string interactName)
    {
    }

    public bool SetInteractAttrbute(System.Collections.Generic.Dictionary<string, object> option)
    {
        IActor actor = InteractAbilitySystem.GetActor(this.GO);
        if (actor == null) return false;
        // Pairs are set one at a time in dictionary order, and SetAttr's outcome is not checked,
        // so true means only that the actor was found.
        foreach(var kvp in option)
        {
            actor.SetAttr(kvp.Key,kvp.Value);
        }
        return true;
    }

    public void SetStateCallBack(Action<string, object> onAdd, Action<string, object> onRemove)
    {
        IActor actor = InteractAbilitySystem.GetActor(this.GO);
        if (actor == null) return;
        // The two handlers are registered in separate SetStateCallBack calls, each passing null
        // for the other slot. The lambdas reduce the actor's (actor, state, data) signature to the
        // (state name, data) pair the caller asked for.
        if (onAdd != null)
        {
            actor.SetStateCallBack((actor2, state, data) =>
            {
                onAdd(state.name, data);
            }, null);
        }
        if (onRemove != null)
        {
            actor.SetStateCallBack(null, (actor2, state, data) =>
            {
                onRemove(state.name, data);
            });
        }
    }
    public void EmitEvent(string eventName, object param)
    {
        IActor actor = InteractAbilitySystem.GetActor(this.GO);
        if (actor != null)
        {
            actor.EmitEvent(eventName, param);
        }
    }
    public void RegisterEvent(string eventName, Action<object> fn)
    {
        IActor actor = InteractAbilitySystem.GetActor(this.GO);
        if (actor != null)
        {
            actor.RegisterEvent(eventName, fn);
        }
    }
    public void RemoveEvent(string eventName)
    {
        IActor actor = InteractAbilitySystem.GetActor(this.GO);
        if (actor != null)
        {
            actor.RemoveEvent(eventName);
        }
    }
}
}
