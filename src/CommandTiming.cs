/*
 * Regrades each attack that AttackCommand.createAttack returns: GetAccuracy turns the beat timer's
 * distance to the beat or half line, shifted by the saved timing offset, into a 0–1 score, and
 * GetLevel maps that score to a level from 5 down to 1, which the postfix writes into the attack.
 */
using System;
using HarmonyLib;
using P1.Input;
using P1.System.Sound;
using UnityEngine;

namespace P1RhythmRework
{
    // This a rework of the rhythm based match system that determines success and failure.

    [HarmonyPatch(typeof(AttackCommand), "createAttack")]
    public static class CommandTiming
    {
        public static int inputTiming = 0;
        public static int difficulty = 0;
        public static float[] rhythmThresholds = { 0.01f, 0.50f, 0.72f, 0.9f };
        public static void Postfix(AttackCommand __instance, int hit, bool allHalf, uint beatCount, uint halfCount, ref Attack __result)
        {
            if (__result == null) return;
            Plugin.SetValue(__result, "level", GetLevel(__instance, allHalf));
        }

        public static int GetLevel(AttackCommand __instance, bool allHalf)
        {
            var accuracy = GetAccuracy(__instance, allHalf);
            // A higher difficulty raises the exponent, so accuracy 0.7 gives inverted 0.3 at
            // difficulty 0 but 1 − 0.343 = 0.657 at difficulty 1.
            var inverted = 1f - Mathf.Pow(accuracy, 1f + difficulty*2);

            // Levels determined by level thresholds.
            int index = Array.FindIndex(rhythmThresholds, threshold => inverted < threshold);
            // The first threshold above inverted picks the level: 0.3 stops at 0.50 (index 1),
            // giving level 4; 0.657 stops at 0.72, giving level 3; 0.9 or more finds none, giving
            // level 1.
            return index == -1 ? 1 : 5 - index;
        }

        public static float GetAccuracy(AttackCommand __instance, bool allHalf)
        {
            var beatTimer = Plugin.GetValue(__instance, "beatTimer_") as BeatTimer;
            if (beatTimer == null) return 0f;

            // Get range.
            bool beat = false;
            float rate = allHalf ? beatTimer.getRateToHalfLine(ref beat) : beatTimer.getRateToBeatLine(ref beat);

            // Offset Timing
            float timing = inputTiming / 15f; // -5 to 5 input timing 
            if (beat) rate = -rate;

            // Clamp to region
            rate += timing;
            if (rate < 0) rate = -rate;
            // Reflects overshoot back into range, so 1.1 becomes 0.9.
            if (rate > 1) rate = 1-(rate - 1);

            // Reverse Rate.
            rate = 1f - rate;

            return rate;
        }
    }
}
