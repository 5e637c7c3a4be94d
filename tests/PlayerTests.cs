/*
 * Runs the built player as a separate process, feeds it a script of commands, and checks the state
 * lines it prints. Each test asserts on lines picked out by index, so every command counts,
 * including waits.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

public class PlayerTests {
    // Types the commands into the player and returns the lines it prints, less the unset focus mode.
    static string[] Run(string commands) {
        var player = Process.Start(new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "player.dll")) { RedirectStandardInput = true, RedirectStandardOutput = true });
        player.StandardInput.Write(commands);
        player.StandardInput.Close();
        // With the normal focus mode removed, a line names the focus only after a tap has changed
        // it.
        return player.StandardOutput.ReadToEnd().Replace(" focus=FOCUS_MODE_NORMAL", "").Split('\n', StringSplitOptions.RemoveEmptyEntries);
    }

    /// <summary>
    /// "JustStart" and "wait 2.5" print two lines, the second already "Main:", so dropping them
    /// makes index 0 the first of the caller's own commands.
    /// </summary>
    static string[] InMain(string commands) => Run("Opening JustStart\nwait 2.5\n" + commands)[2..];

    [Fact]
    public void LoadingBarFillsThenShowsVideoAndLoadsMain() {
        // After 10 s the bar is half full, and after 21 s it is full with the video shown; the
        // third wait still prints that same line, and the fourth ends in Main.
        var lines = Run("wait 10\nwait 11\nwait 1\nwait 1\n");
        Assert.Equal(new[] { "Opening: Loading bar=0.50", "Opening: Video bar=1.00" }, lines[..2]);
        Assert.Equal(new[] { lines[1], "Main:" }, lines[2..]);
    }

    [Fact]
    public void StartButtonShowsVideoAndLoadsMainAfter2Point5Seconds() {
        var lines = Run("Opening JustStart\nwait 2.4\nwait 0.1\n");
        Assert.Equal("Opening: Video Loading bar=0.00", lines[0]);
        Assert.StartsWith("Opening: Video Loading", lines[1]);
        Assert.Equal("Main:", lines[2]);
    }

    [Fact]
    public void ExitButtonEndsTheProgram() {
        // Only the quit command's own line appears, since "wait 1" is never read.
        Assert.Single(Run("Opening ExitApps\nwait 1\n"));
    }

    [Fact]
    public void OnlyAShortOneFingerTapFocuses() {
        // A 0.2 s tap and a two-finger tap leave the focus alone; only the last tap sets it.
        Assert.Equal(new[] { "Main:", "Main:", "Main: focus=FOCUS_MODE_TRIGGERAUTO" }, InMain("tap 0.2\ntap 0.1 2\ntap 0.1\n"));
    }

    [Fact]
    public void FoundCardsPlayTheirVideos() {
        var lines = InMain("card 3 1\ncard 11 1\nMain UpdateBool\nMain JustPlayTheVideo\n");
        // Both card lines and the UpdateBool line print "Main:", so the index skips the card lines
        // and starts at UpdateBool.
        Assert.Equal(new[] { "Main:", "Main: Video03 Video11" }, lines[2..]);
    }

    [Fact]
    public void MiniGameButtonHidesWhileCard11IsLost() {
        var lines = InMain("WaterGame GetStart\nMain UpdateBool\ncard 11 1\nWaterGame GetStart\nMain UpdateBool\n");
        Assert.Equal("Main:", lines[1]);
        Assert.Equal("Main: Click", lines[4]);
    }

    [Fact]
    public void TeachingAnimationShowsAndHides() {
        Assert.Equal(new[] { "Main: AR_Animation", "Main:" }, InMain("Main ShowTheTeaching\nMain OffTheTeachin\n"));
    }

    [Fact]
    public void BackToOpeningLoadsOpening() {
        // Load runs before this line is printed, so it already shows Opening with an empty bar.
        Assert.Equal("Opening: Loading bar=0.00", InMain("Main BackToOpening\n")[0]);
    }

    [Fact]
    public void MiniGameShowsTheScore() {
        // Two AddScore calls give 1 point, so each adds 0.5, and the second GetStart starts again
        // from zero.
        var lines = InMain("WaterGame GetStart\nWaterGame AddScore\nWaterGame AddScore\nWaterGame EndGame\nWaterGame ShowScore\nWaterGame GetStart\nWaterGame AddScore\nWaterGame ShowScore\n");
        Assert.Equal("Main: Click", lines[0]);
        Assert.Equal("Main: Score 1分！", lines[4]);
        Assert.Equal("Main: Click Score 0.5分！", lines[7]);
    }

    [Fact]
    public void ScoreIsCappedAt10AndHides2SecondsAfterItShows() {
        // The 25 adds would give 12.5 but show 10. The score is shown again at 1 s and is still up
        // at 2.5 s, so that second ShowScore restarts the 2 s count; it is hidden by 3 s.
        var lines = InMain(string.Concat(Enumerable.Repeat("WaterGame AddScore\n", 25)) + "WaterGame ShowScore\nwait 1\nWaterGame ShowScore\nwait 1.5\nwait 0.5\n");
        Assert.All(lines[^5..^1], line => Assert.Equal("Main: Score 10分！", line));
        Assert.Equal("Main:", lines[^1]);
    }
}
