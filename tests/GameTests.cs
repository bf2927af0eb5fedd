using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The jobs, run as the start runs them: the example's scenes and typed commands. The engine
// stand-in is static, so the tests share one class and run one at a time.
public class GameTests
{
    /// <summary>
    /// Gathers everything printed since this test's constructor, so Count and the full-output check
    /// see only this test's lines.
    /// </summary>
    StringWriter output = new StringWriter();

    public GameTests()
    {
        // Must come before Start, whose first frame prints "scene Intro", the first line that the
        // intro test expects.
        Console.SetOut(output);
        Program.Start();
    }

    /// <summary>
    /// Waits 1.3 s, which is 130 frames of 0.01 s, so that Space is accepted; the intro test shows
    /// that Space pressed earlier loads nothing.
    /// </summary>
    static void ToGame(int id)
    {
        Program.Run("pref id " + id);
        Program.Run("wait 1.3");
        Program.Run("press Space");
    }

    /// <summary>
    /// One second, or 100 frames, per direction; the tests expect this route to reach the goal on
    /// each of the three maps for id 0.
    /// </summary>
    static string Win()
    {
        Program.Run("hold Right 1");
        Program.Run("hold Down 1");
        return Program.Run("hold Left 1");
    }

    int Count(string line)
    {
        // Only exact, whole-line matches count.
        return output.ToString().Split('\n').Count(l => l == line);
    }

    [Fact]
    public void IntroShowsTheHolesInTurnAndSpaceStartsOnlyOnceReady()
    {
        Assert.Equal("Intro bulletHole1 00000 blackBox 1", Program.Run("press Space"));
        Assert.Equal("Intro bulletHole1 10000 blackBox 1", Program.Run("wait 0.6"));
        Assert.Equal("Intro bulletHole1 11111 blackBox 0", Program.Run("wait 0.7"));
        Assert.Equal("Intro bulletHole1 11110 blackBox 0", Program.Run("wait 0.5"));
        Program.Run("press Space");
        // Only one "scene Game" appears, so the press at the very start was ignored.
        Assert.Equal("scene Intro\nsound shot1\nsound shot2\nscene Game\n", output.ToString());
    }

    [Theory]
    [InlineData(3, 6)]
    [InlineData(4, 5)]
    [InlineData(8, 3)]
    public void MapHasOneTileACellFromTheListThatIdPicks(int id, int floors)
    {
        ToGame(id);
        Program.Run("wait 0.01");
        CTileBase[] map = SceneManager.objects.Select(o => o.GetComponent<CTileBase>()).Where(t => t != null).ToArray();
        Assert.Equal(12, map.Select(t => (t.x, t.y)).Distinct().Count());
        Assert.Equal(12, map.Length);
        Assert.Equal(floors, map.Count(t => t.tag == "fuck"));
        // A cell maps to x * 0.5 and 12.16 - y * 0.5; for example, cell (2, 3) stands at (1.0,
        // 10.66).
        Assert.All(map, t => Assert.Equal((t.x * 0.5f, 12.16f - t.y * 0.5f, 0.5f), (t.transform.position.x, t.transform.position.y, t.transform.localScale.x)));
    }

    [Fact]
    public void ArrowsGlideOneTileOntoFloorAndStopAtWallsAndTheEdge()
    {
        ToGame(0);
        Assert.Contains("player (0.00, 12.16) facing right", Program.Run("hold Up 0.3"));
        Assert.Contains("player (0.00, 12.16) facing left", Program.Run("hold Left 0.3"));
        Assert.Contains("player (0.00, 12.16) facing left", Program.Run("hold Down 0.3"));
        Assert.Contains("player (1.00, 12.16) facing right", Program.Run("hold Right 1"));
        // A single frame moves the player 0.05 down, and ten more frames bring it to 11.66, one
        // 0.5 tile below 12.16.
        Assert.Contains("player (1.00, 12.11)", Program.Run("press Down"));
        Assert.Contains("player (1.00, 11.66)", Program.Run("wait 0.1"));
    }

    [Fact]
    public void ThreeGoalsLoadTheNextMapsThenThePopupLeadsBackToTheIntro()
    {
        ToGame(0);
        Assert.Contains("player (0.00, 12.16) facing left watch 47.00 sec hart 1 wins 1 lv 2 tiles 20", Win());
        Assert.Contains("winImage 100 popup 0", Program.Run("wait 0.01"));
        Assert.Contains("wins 2 lv 3 tiles 6", Win());
        string end = Win();
        Assert.Contains("wins 3 lv 4 tiles 4", end);
        Assert.Contains("winImage 111 popup 1", end);
        // The watch text one second after the third win matches the text at that win.
        Assert.Equal(Regex.Match(end, "watch .* sec").Value, Regex.Match(Program.Run("wait 1"), "watch .* sec").Value);
        Assert.Contains("lv 0", Program.Run("click next"));
        Assert.StartsWith("Intro", Program.Run("press Space"));
    }

    [Fact]
    public void CountdownRunsOutIntoDethAndStartGoesBackToTheIntro()
    {
        ToGame(0);
        // One second after the Game scene loads, the watch shows 39.00; 38.5 s later it shows .50,
        // and 0.6 s after that the Deth scene is on screen.
        Assert.Contains("watch 39.00 sec", Program.Run("wait 1"));
        Assert.Contains("watch .50 sec", Program.Run("wait 38.5"));
        Assert.Equal("Deth", Program.Run("wait 0.6"));
        Assert.StartsWith("Intro", Program.Run("click start"));
    }

    [Fact]
    public void HeartbeatRunsBeepAndFadeAsTimeRunsOut()
    {
        ToGame(0);
        Assert.Contains("hart 1 wins 0 lv 1 tiles 12 dots 2", Program.Run("wait 0.64"));
        Assert.Equal(0, Count("sound beep"));
        Assert.Contains("dots 3", Program.Run("wait 0.01"));
        Assert.Equal(1, Count("sound beep"));
        Assert.Contains("dots 18", Program.Run("wait 1.1"));
        Assert.Equal(2, Count("sound beep"));
        Assert.Contains("hart 0.8", Program.Run("wait 14"));
        Assert.Contains("hart 0.6", Program.Run("wait 10"));
        Assert.Contains("hart 0.4 wins 0 lv 1 tiles 12 dots 18", Program.Run("wait 10"));
        Assert.Equal(18, Count("sound beep"));
        Assert.Contains("dots 0", Program.Run("wait 3.5"));
    }

    [Fact]
    public void PlayerMoveMovesSixUnitsASecondAlongEachHeldAxis()
    {
        PlayerMove move = new GameObject("mover").AddComponent<PlayerMove>();
        Vector3 Hold(params KeyCode[] keys)
        {
            Input.held.UnionWith(keys);
            for (int i = 0; i < 100; i++)
            {
                SceneManager.RunFrame();
            }
            Input.held.Clear();
            return move.transform.position;
        }
        // 100 frames of 0.01 s make one second, so 6 units is the speed per second.
        Assert.Equal(6, Hold(KeyCode.RightArrow).x, 3);
        // Left and Right held together cancel out, and x stays at the 6 reached before.
        Assert.Equal(6, Hold(KeyCode.LeftArrow, KeyCode.RightArrow).x, 3);
        Assert.True(move.pressLeft && move.pressRight && !move.pressUp);
        Vector3 diagonal = Hold(KeyCode.UpArrow, KeyCode.RightArrow);
        Assert.Equal((12, 6), (Math.Round(diagonal.x, 3), Math.Round(diagonal.y, 3)));
        Assert.Equal(diagonal, Hold());
        Assert.False(move.pressUp || move.pressRight);
    }
}
