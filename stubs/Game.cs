// Stand-in for Patapon 1 and UnityEngine: only the members that src/ uses, with no game logic.
// What the game keeps in fields is a property here, as IL2CPP's interop assemblies show it.
using System;

namespace P1.Input
{
    // Hands back the rate to the line and the beat side that its caller set on it.
    public class BeatTimer
    {
        public float rate;
        public bool beat;

        public float getRateToBeatLine(ref bool beat)
        {
            beat = this.beat;
            return rate;
        }

        public float getRateToHalfLine(ref bool beat)
        {
            return getRateToBeatLine(ref beat);
        }
    }

    public class Attack
    {
        public int level { get; set; }
    }
}

namespace P1.System.Sound
{
    using P1.Input;

    public class AttackCommand
    {
        public BeatTimer beatTimer_ { get; set; }

        public void initialize()
        {
        }

        // A press that made no attack (hit 0) gives null.
        public Attack createAttack(int hit, bool allHalf, uint beatCount, uint halfCount)
        {
            return hit == 0 ? null : new Attack();
        }
    }

    public class SaveDataManager
    {
        public static SaveDataManager Instance { get; } = new SaveDataManager();
        public SystemSaveData SystemSaveData { get; } = new SystemSaveData();
    }

    public class SystemSaveData
    {
        public int GameLevelP1 { get; set; }
        public int GameInputTimingP1 { get; set; }
    }
}

namespace UnityEngine
{
    public static class Mathf
    {
        public static float Pow(float f, float p)
        {
            return (float)Math.Pow(f, p);
        }
    }
}
