// Stand-in for the host engine's Lua side: runs a lab script in an NLua state with the host's API.
//   CreateAgent(name)          -> agent; agent.ownerID, agent.agentObj, agent.insTable (the agent's `self`)
//   agent:AddChild("a/b")      -> the GameObject at that path under the agent (made if missing)
//   agent:AddComponent("AgentComponent_VLabX") -> the component; its public methods are called from Lua
//   Step(seconds)              -> runs frames of 0.02 s of lab time;  Frame(dt) -> one frame
//   MouseDown(gameObject, x, y), MouseDrag(x, y), MouseUp(x, y), MouseOver(gameObject or nil, x, y)
//                              -> the user's mouse (screen pixels; the object needs a collider:
//                              obj:AddComponent(luanet.ctype(BoxCollider)))
//   UnityEngine types by name: Vector3(1, 2, 3), Color(1, 0, 0, 1), Quaternion.Euler(0, 90, 0)
using System;
using System.Text;
using NLua;
using UnityEngine;

namespace AgentSystem
{
    public sealed class LabScript : IDisposable
    {
        public Lua Lua { get; } = new Lua();

        public LabScript()
        {
            EngineLoop.Reset();
            AgentSystem.singleton = new AgentSystem();
            Lua.State.Encoding = Encoding.UTF8;
            Lua.LoadCLRPackage();
            Lua.DoString("import('UnityEngine', 'UnityEngine')");
            Lua.RegisterFunction("CreateAgent", this, GetType().GetMethod(nameof(CreateAgent)));
            Lua.RegisterFunction("Step", GetType().GetMethod(nameof(Step)));
            Lua.RegisterFunction("Frame", GetType().GetMethod(nameof(Frame)));
            foreach (var name in new[] { "MouseDown", "MouseDrag", "MouseUp", "MouseOver" })
                Lua.RegisterFunction(name, typeof(Input).GetMethod(name));
            Lua.RegisterFunction("__print", GetType().GetMethod(nameof(Print)));
            Lua.DoString(@"print = function(...)
                local t = {}
                for i = 1, select('#', ...) do t[i] = tostring((select(i, ...))) end
                __print(table.concat(t, '\t'))
            end");
        }

        public Agent CreateAgent(string name)
        {
            Lua.NewTable("__self");
            LuaTable self = Lua.GetTable("__self");
            Lua["__self"] = null;
            return AgentSystem.singleton.manager.CreateAgent(name, self);
        }

        public static void Step(double seconds) => EngineLoop.Run((float)seconds);
        public static void Frame(double deltaTime) => EngineLoop.Frame((float)deltaTime);
        public static void Print(string line) => Console.WriteLine(line);

        public object[] Run(string chunk) { try { return Lua.DoString(chunk); } finally { UnityEngine.Object.EndOfFrame(); } }
        public object[] RunFile(string path) { try { return Lua.DoFile(path); } finally { UnityEngine.Object.EndOfFrame(); } }

        public void Dispose() => Lua.Dispose();
    }
}
