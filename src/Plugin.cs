/*
 * BepInEx IL2CPP entry point: Load keeps the plugin's logger and applies the assembly's Harmony
 * patch classes, and SetValue and GetValue let those patches reach game properties by name,
 * including non-public ones.
 */
using BepInEx;
using BepInEx.Logging;
using BepInEx.Unity.IL2CPP;
using HarmonyLib;
using System.Reflection;

namespace P1RhythmRework;

public static class MyPluginInfo
{
    public const string PLUGIN_GUID = "P1RhythmRework";
    public const string PLUGIN_NAME = "Patapon 1 Rhythm Rework";
    public const string PLUGIN_VERSION = "1.0.0";
}

[BepInPlugin("com.zaltetro.p1rhythmrework", "Patapon 1 Rhythm Rework", "1.0.0")]
public class Plugin : BasePlugin
{
    public static readonly string guid = "com.zaltetro.p1rhythmrework";
    internal static new ManualLogSource Log;

    public override void Load()
    {
        Log = base.Log;
        Log.LogInfo("Loaded");

        // PatchAll applies the [HarmonyPatch] classes, CommandTiming and ReadSettings among them,
        // under the id in guid.
        var harmony = new Harmony(guid);
        harmony.PatchAll();
    }

    /// <summary>
    /// If the property is absent, this logs through Log, which Load must already have set, and
    /// leaves the object unchanged.
    /// </summary>
    public static void SetValue(object instance, string propertyName, object value)
    {
        var propertyInfo = instance.GetType().GetProperty(propertyName, 
            BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);

        if (propertyInfo == null)
        {
            Log.LogError($"Property '{propertyName}' not found in {instance.GetType().Name}!");
            return;
        }

        propertyInfo.SetValue(instance, value);
    }

    public static object? GetValue(object instance, string propertyName)
    {
        var propertyInfo = instance.GetType().GetProperty(propertyName,
            BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);

        if (propertyInfo == null)
        {
            Log.LogError($"Property '{propertyName}' not found in {instance.GetType().Name}!");
            // Callers get null both for a missing property and for a property whose value is null.
            return null;
        }

        return propertyInfo.GetValue(instance);
    }
}
