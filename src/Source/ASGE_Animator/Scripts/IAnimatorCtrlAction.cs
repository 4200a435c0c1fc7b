/*
 * Declares animator parameter access. Init and SubInit both take a child path, but only SubInit
 * returns an int id. Every member except SetUseVirtualtime has two overloads, one without the id
 * and one that takes it first, which lets several animators be addressed through one binding.
 */
using ASETool;
using System;

namespace IxroTix
{
    public interface IAnimatorCtrlAction : ISRBindEntity
    {
        void Init(string childPath);

        void SetActivate(bool isActivate);
        //InnerBind
        void SetInt(string name, int i);
        void SetBool(string name, bool b);
        void SetFloat(string name, float f);
        void SetTrigger(string name);

        bool GetBool(string name);
        float GetFloat(string name);
        int GetInt(string name);

        void AddEvent(string clipName, Action action, float time);

        /// <summary>
        /// Unlike Init, returns an int id, which is the id that the overloads below take as their
        /// first parameter.
        /// </summary>
        int SubInit(string childPath);
        //InnerBind

        void AddEvent(int id, string clipName, Action action, float time);

        bool GetBool(int id, string name);
        float GetFloat(int id, string name);
        int GetInt(int id, string name);

        void SetActivate(int id, bool isActivate);
        void SetBool(int id, string name, bool b);
        void SetFloat(int id, string name, float f);
        void SetInt(int id, string name, int i);
        void SetTrigger(int id, string name);

        /// <summary>
        /// Has no overload without an id, unlike the other setters.
        /// </summary>
        void SetUseVirtualtime(int id, bool value);
    }
}
