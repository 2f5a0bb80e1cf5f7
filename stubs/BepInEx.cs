// Stand-in for BepInEx 6 (IL2CPP), the host program that loads the plugin: only the members that src/ uses.
using System;
using BepInEx.Logging;

namespace BepInEx
{
    public class BepInPluginAttribute : Attribute
    {
        /// <summary>
        /// Drops all three; BepInEx keeps them as the plugin's metadata.
        /// </summary>
        public BepInPluginAttribute(string guid, string name, string version)
        {
        }
    }
}

namespace BepInEx.Logging
{
    // Writes each line to the console.
    public class ManualLogSource
    {
        public void LogInfo(object data)
        {
            Console.WriteLine($"[Info] {data}");
        }

        public void LogError(object data)
        {
            Console.WriteLine($"[Error] {data}");
        }
    }
}

namespace BepInEx.Unity.IL2CPP
{
    public abstract class BasePlugin
    {
        public ManualLogSource Log { get; } = new ManualLogSource();

        public abstract void Load();
    }
}
