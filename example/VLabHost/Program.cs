// The host's part: loads the ability plug-in (VLabAbility) and runs the Lua lab script named in args
// with the host stand-in (stubs/AgentSystem).
using System;
using System.Reflection;
using AgentSystem;

namespace VLabHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: VLabHost <lab-script.lua>");
                return 2;
            }
            Assembly.Load("VLabAbility");
            using var lab = new LabScript();
            lab.RunFile(args[0]);
            return 0;
        }
    }
}
