/*
 * Runs Host.Main end to end: each test feeds commands through redirected standard input and checks
 * the lines it prints. Play swaps Console's input and output, then splits the captured text on
 * newlines, so lines[k] is the k-th printed line, including any line a script logs. Host prints
 * one line per command, and each command runs at least one frame of 0.125 s, so timer values in
 * the expectations are frame counts times 0.125.
 */
using System;
using System.IO;
using Xunit;

public class HostTests
{
    /// <summary>
    /// The first line of a fresh level: Effect is left out because Build made it and it has neither
    /// a Text nor a SpriteRenderer; the trailing bar leaves deadText to StartsWith.
    /// </summary>
    const string Level1 = "Level1 | cursor shown | Ball (0.00, 0.00) | startText \"Clique na bola laranja para começar\" | timerText \"\" |";

    /// <summary>
    /// Host's fields and the engine's statics carry over between calls, so each test starts Main
    /// again, which reloads Menu.
    /// </summary>
    static string[] Play(string input)
    {
        var output = new StringWriter();
        Console.SetIn(new StringReader(input));
        Console.SetOut(output);
        Host.Main();
        return output.ToString().Split('\n');
    }

    [Fact]
    public void MenuShowsCursorAndStartsLevel1()
    {
        // Starting hidden means the first line's "cursor shown" cannot come from a value left by
        // an earlier test.
        UnityEngine.Cursor.visible = false;
        // "wait 0" still runs one frame and prints one line, lines[0].
        var lines = Play("wait 0\npress startGame");
        Assert.Equal("Menu | cursor shown", lines[0]);
        Assert.StartsWith(Level1, lines[2]);
    }

    [Fact]
    public void ExitQuits() => Assert.Equal(new[] { "Exit Game", "" }, Play("press exitGame\nwait 1"));

    [Fact]
    public void PlayAgainInFimLoadsMenu()
    {
        var lines = Play("press startGame\nhit Final\nwait 2\nhit Final\nwait 2\npress inicioGame");
        Assert.Equal("Fim | cursor shown", lines[7]);
        Assert.Equal("Menu | cursor shown", lines[9]);
    }

    [Fact]
    public void ClickStartsBallAndTimer()
    {
        var lines = Play("press startGame\nmove 250 150\nwait 1\nclick\nwait 1");
        Assert.StartsWith(Level1, lines[3]);
        // click plus "wait 1" is 9 frames, 1.125 s; the position is "move 250 150" at the stub
        // camera's 1/100 scale.
        Assert.Equal("Level1 | cursor hidden | Ball (2.50, 1.50) | startText \"\" | timerText \"Tempo: 1.12\" | deadText \"\"", lines[6]);
    }

    [Fact]
    public void WallLosesAndReloadsLevel()
    {
        var lines = Play("press startGame\nclick\nhit Box\nmove 100 200\nhit Wall\nwait 1.25\nwait 0.125");
        // click, "hit Box" and the move are 3 frames, 0.375 s, before the wall is hit.
        Assert.EndsWith("(1.00, 2.00) | startText \"\" | timerText \"Tempo: 0.38\" hidden | deadText \"\"", lines[5]);
        Assert.EndsWith("(1.00, 2.00) hidden | startText \"\" | timerText \"Tempo: 0.38\" hidden | deadText \" Você perdeu!\" | Effect(Clone) (1.00, 2.00)", lines[8]);
        Assert.StartsWith(Level1, lines[9]);
    }

    [Fact]
    public void FinalShowsTimeAndLoadsNextLevel()
    {
        var lines = Play("press startGame\nclick\nmove 250 150\nwait 0.375\nhit Final\nmove 100 100\nwait 1.625\nwait 0.125");
        // click, the move and "wait 0.375" are 5 frames, 0.625 s, before "hit Final".
        Assert.EndsWith("(2.50, 1.50) | startText \"\" | timerText \"Tempo: 0.62\" hidden | deadText \"Seu Tempo Record: 0.62\"", lines[8]);
        Assert.StartsWith("Level1", lines[9]);
        Assert.StartsWith("Level2", lines[10]);
    }
}
