using System;
using System.IO;
using P1.Input;
using P1.System.Sound;
using Xunit;

namespace P1RhythmRework.Tests;

// The game's state is static, so the tests stay in one class.
public class PluginTests
{
    /// <summary>
    /// Collects console output, plugin log lines included, for the whole run, so later checks
    /// search text from every test.
    /// </summary>
    static readonly StringWriter log = new StringWriter();

    static PluginTests()
    {
        Console.SetOut(log);
        new Plugin().Load();
    }

    static AttackCommand StartCommand(int gameLevel, int inputTiming)
    {
        SaveDataManager.Instance.SystemSaveData.GameLevelP1 = gameLevel;
        SaveDataManager.Instance.SystemSaveData.GameInputTimingP1 = inputTiming;
        var command = new AttackCommand();
        command.initialize();
        return command;
    }

    static int Press(AttackCommand command, float rate, bool beat = false)
    {
        command.beatTimer_ = new BeatTimer { rate = rate, beat = beat };
        return command.createAttack(1, false, 1, 0).level;
    }

    [Fact]
    public void LoadLogsAndPatchesTheGame()
    {
        Assert.Contains("Loaded", log.ToString());
        // An exact hit on the line, at the easiest settings, grades 5.
        Assert.Equal(5, Press(StartCommand(0, 0), 0f));
    }

    [Fact]
    public void InitializeReadsSettingsFromTheSave()
    {
        StartCommand(2, 9);
        Assert.Equal(2, CommandTiming.difficulty);
        // The saved input timing of 9 is expected back as 5.
        Assert.Equal(5, CommandTiming.inputTiming);
    }

    [Fact]
    public void CreateAttackGradesByRateAndDifficulty()
    {
        Assert.Equal(1, Press(StartCommand(0, 0), 1f));
        Assert.Equal(4, Press(StartCommand(0, 0), 0.25f));
        Assert.Equal(3, Press(StartCommand(1, 0), 0.25f));
    }

    [Fact]
    public void CreateAttackShiftsTheLineByInputTimingAndSide()
    {
        var command = StartCommand(0, 5);
        Assert.Equal(5, Press(command, 1f / 3, true));
        // With the same timing, a press at a third of the line grades 5 on the beat side but 3 off
        // it.
        Assert.Equal(3, Press(command, 1f / 3));
        Assert.Equal(2, Press(command, 0.9f));
    }

    [Fact]
    public void CreateAttackLeavesNoAttackAndGradesNoBeatTimerWorst()
    {
        var command = StartCommand(0, 0);
        Assert.Null(command.createAttack(0, false, 1, 0));
        // A fresh command has no timer, and its press is graded 1.
        Assert.Equal(1, command.createAttack(1, false, 1, 0).level);
    }

    [Fact]
    public void GetValueAndSetValueUseTheNamedProperty()
    {
        var attack = new Attack();
        Plugin.SetValue(attack, "level", 3);
        Assert.Equal(3, Plugin.GetValue(attack, "level"));

        Plugin.SetValue(attack, "missing", 4);
        Assert.Null(Plugin.GetValue(attack, "missing"));
        // A missing name leaves the value as it was and logs an error.
        Assert.Equal(3, attack.level);
        Assert.Contains("Property 'missing' not found in Attack!", log.ToString());
    }
}
