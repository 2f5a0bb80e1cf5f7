// Plays the loader's part, then the game's: GAMELEVEL INPUTTIMING PRESS...
// A press is its rate to the line, then 'b' for the beat side and 'h' for the half line, as in 0.3b.
using System;
using System.Globalization;
using P1.Input;
using P1.System.Sound;
using P1RhythmRework;

// Loads before any command is made, as the game's loader would.
new Plugin().Load();

SaveDataManager.Instance.SystemSaveData.GameLevelP1 = int.Parse(args[0]);
SaveDataManager.Instance.SystemSaveData.GameInputTimingP1 = int.Parse(args[1]);
var command = new AttackCommand();
command.initialize();

foreach (var press in args[2..])
{
    // The invariant culture reads '.' as the decimal point in any locale; TrimEnd drops trailing b
    // and h in either order.
    var rate = float.Parse(press.TrimEnd('b', 'h'), CultureInfo.InvariantCulture);
    command.beatTimer_ = new BeatTimer { rate = rate, beat = press.Contains('b') };
    var attack = command.createAttack(1, press.Contains('h'), 1, 0);
    Console.WriteLine($"{press}: level {attack.level}");
}
