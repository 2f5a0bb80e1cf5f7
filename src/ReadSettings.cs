/*
 * After each AttackCommand.initialize, this reads SystemSaveData and copies the timing offset and
 * difficulty into CommandTiming's static fields, which later grading uses.
 */
using System;
using HarmonyLib;
using P1.System.Sound;

namespace P1RhythmRework
{
    // Reads choices from the Save file.
    [HarmonyPatch(typeof(AttackCommand), "initialize")]
    public static class ReadSettings
    {
        public static object? systemData;
        public static void Postfix()
        {
            systemData = Plugin.GetValue(SaveDataManager.Instance, "SystemSaveData");
            CommandTiming.inputTiming = GetInputTiming();
            CommandTiming.difficulty = GetDifficulty("1");
        }

        public static int GetDifficulty(string game)
        {
            return (int)Plugin.GetValue(systemData, $"GameLevelP{game}");
        }

        public static int GetInputTiming()
        {
            // The clamp keeps CommandTiming's offset within ±5/15 of a beat rate.
            return Math.Clamp((int)Plugin.GetValue(systemData, 
                "GameInputTimingP1"), -5, 5);
        }
    }
}
