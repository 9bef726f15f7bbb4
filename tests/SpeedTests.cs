// Speed Cubes (scene 2): J20 (PlayGame 1), J24 to J26, and issue 8's slips in SpeedCubes.
using System.Globalization;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

/// <summary>
/// Exercises the Speed Cubes mini-game through the MainScript menu, with IO set to 7 before
/// entering so every later sum starts from a known value. Current finds the single active cloned
/// cube, and ClickCurrent clicks it by name. Most facts start a round, wait out the three-second
/// countdown, and then either tap cubes or write RandomCube's IntCube counters directly before the
/// round ends. They check the points formula, truncation to whole IO, doubling with StartCur,
/// leaving through ButtonsEnd, and values carried between the menu and the mini-game.
/// </summary>
public class SpeedTests : GameTest
{
    static RandomCube Spawn { get { return Get<RandomCube>(); } }
    static SpeedCubes Speed { get { return Get<SpeedCubes>(); } }

    static void Play()
    {
        NewGame();
        Get<MainScript>().IO = 7;
        Run("press PlayGame 1");
    }

    /// <summary>The cube now on screen.</summary>
    static GameObject Current()
    {
        // Single throws unless exactly one active clone exists, so every call also asserts that
        // only one cube is on screen.
        return Engine.Objects.Single(o => o.name.EndsWith("(Clone)") && o.activeInHierarchy);
    }

    static void ClickCurrent() { Run("click " + Current().name); }

    [Fact]
    public void J20_PlayGame1LoadsSpeedCubes()
    {
        Play();
        Assert.Equal(2, Engine.Scene);
        Assert.Equal("У вас 7 ИО", Text("TextIO0"));
    }

    [Fact]
    public void J24_ARoundCountsTapsByKindAndCreditsThePoints()
    {
        Play();
        Run("press FunctionGame 0");
        Assert.Equal("30 СЕК.", Text("TextIO0"));
        Run("wait 1");
        // The countdown runs three seconds, so two remain after the first.
        Assert.Equal("Игра начнется через 2 СЕК.", Text("TextStartGame"));
        Run("wait 2");
        Assert.False(Commands.Find("TextStartGame").GetComponent<UnityEngine.UI.Text>().enabled);
        int taps = 0;
        for (int i = 0; i < 20; i++)
        {
            var cube = Current();
            // Black cubes are left alone rather than tapped; 0.6 seconds is long enough for one to
            // leave by itself, as the next fact shows.
            if (cube.GetComponent<ClickCubes>().BlackCube) { Run("wait 0.6"); continue; }
            ClickCurrent();
            taps++;
            // A tapped cube is destroyed at once, and Unity's == reports it as null.
            Assert.True(cube == null);
        }
        // The first three counters count taps by kind; the fourth, for black cubes, is not part of
        // this sum.
        Assert.Equal(taps, Spawn.IntCube.Take(3).Sum(c => (int)c));
        Assert.Equal(Spawn.IntCube[0].ToString(), Text("TextCube0"));
        Run("wait 30");
        Assert.True(Active("EndPanel"));
        float points = Spawn.IntCube[0] * 0.15f + Spawn.IntCube[1] * 0.3f + Spawn.IntCube[2] * 0.6f - Spawn.IntCube[3] * 0.5f;
        Assert.Equal(points.ToString(), Text("TextEnd1"));
        Assert.Equal(((int)points).ToString(), Text("TextEnd2"));
        Assert.Equal("У вас " + (7 + (int)points) + " ИО", Text("TextEnd0"));
        // The fifth comma-separated field of the MenuSave string holds IO.
        Assert.Equal((7 + (int)points).ToString(), ObscuredPrefs.GetString("MenuSave").Split(',')[4]);
        var counts = Spawn.IntCube.Select(c => (int)c).ToArray();
        ClickCurrent();
        // Clicking the cube left after the round has ended changes no counter.
        Assert.Equal(counts, Spawn.IntCube.Select(c => (int)c));
    }

    [Fact]
    public void J24_ABlackCubeLeavesByItself()
    {
        Play();
        Run("press FunctionGame 0", "wait 3");
        // The 200-tap cap keeps the loop from running forever if no black cube ever appears.
        for (int i = 0; i < 200 && !Current().GetComponent<ClickCubes>().BlackCube; i++) ClickCurrent();
        var black = Current();
        Assert.True(black.GetComponent<ClickCubes>().BlackCube);
        Run("wait 0.6");
        Assert.True(black == null);
        Assert.NotNull(Current());
        Assert.Equal(0, (int)Spawn.IntCube[3]);
    }

    [Fact]
    public void J24_BlackCubesTakePointsAwayAndPointsAreTruncated()
    {
        Play();
        Run("press FunctionGame 0", "wait 3");
        // Setting TimeGameCheck to 1 ends the round one second later with these counts: 20 * 0.15
        // + 5 * 0.3 + 1 * 0.6 - 4 * 0.5 = 3 + 1.5 + 0.6 - 2 = 3.1, truncated to 3, so IO goes from
        // 7 to 10 and MinXP is 3.
        Spawn.IntCube[0] = 20; Spawn.IntCube[1] = 5; Spawn.IntCube[2] = 1; Spawn.IntCube[3] = 4;
        Spawn.TimeGameCheck = 1;
        Run("wait 1");
        Assert.Equal("3.1", Text("TextEnd1"));
        Assert.Equal("3", Text("TextEnd2"));
        Assert.Equal(10, (int)Speed.IO);
        Assert.Equal(3, (int)Speed.MinXP);
    }

    [Fact]
    public void J25_DoubleOnceThenRestartAllowsAnother()
    {
        Play();
        Run("press FunctionGame 0", "wait 3");
        Spawn.IntCube[0] = 20;
        Run("wait 30", "press StartCur");
        // Twenty first-kind taps give 3 points, raising IO from 7 to 10, and the double adds 3
        // more, so 13 IO and 6 points are shown.
        Assert.Equal(13, (int)Speed.IO);
        Assert.Equal("6", Text("TextEnd2"));
        Run("wait 1");
        Assert.Equal("59", Text("YouText"));
        Assert.False(Interactable("StartCur"));
        // FunctionGame 1 restarts the round, clearing the counters and CheckDouble and hiding the
        // end panel.
        Run("press FunctionGame 1");
        Assert.Equal(0, (int)Spawn.IntCube[0]);
        Assert.Equal(0, (int)Speed.CheckDouble);
        Assert.False(Active("EndPanel"));
        Run("wait 3");
        Spawn.IntCube[0] = 20;
        Run("wait 30");
        Assert.Equal(16, (int)Speed.IO);
        // The second round brings IO to 16, but StartCur stays off; its countdown runs from the
        // first double rather than the restart and ends between 34 and 61 seconds after it.
        Assert.False(Interactable("StartCur"));
        Run("wait 27");
        Assert.True(Interactable("StartCur"));
        Run("press StartCur");
        Assert.Equal(19, (int)Speed.IO);
    }

    [Fact]
    public void J26_LeavingReloadsOrGoesBackAndSaves()
    {
        Play();
        Run("press FunctionGame 0", "wait 3");
        // Ten third-kind taps give 10 * 0.6 = 6 points, so IO goes from 7 to 13.
        Spawn.IntCube[2] = 10;
        Run("wait 30", "press ButtonsEnd 0");
        Assert.Equal(2, Engine.Scene);
        Assert.Equal(13, (int)Speed.IO);
        Assert.True(Active("StartPanel"));
        // The second round has no taps and adds nothing, so the menu must load the same 13 IO that
        // was saved.
        Run("press FunctionGame 0", "wait 33", "press ButtonsEnd 1");
        Assert.Equal(0, Engine.Scene);
        Assert.Equal(13, (int)Get<MainScript>().IO);
    }

    [Fact]
    public void J26_J2_FractionsSurviveTheSavesUnderACommaDecimalCulture()
    {
        NewGame();
        var ms = Get<MainScript>();
        ms.OH = 1; ms.DopXP = 0.5f;
        Run("press SkillUP 2");
        var comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
        comma.NumberFormat.NumberDecimalSeparator = ",";
        // The decimal comma is set only after SkillUP, so the saves made during the round and on
        // return are written and read under it.
        CultureInfo.CurrentCulture = comma;
        Run("press PlayGame 1", "press FunctionGame 0", "wait 33", "press ButtonsEnd 1");
        Assert.Equal(0.5f, (float)Get<MainScript>().DopXP);
        Assert.Equal(0f, (float)Get<MainScript>().DopBiznes);
        Assert.Equal(19.75f, (float)Get<YoutubeScript>().PlayVideo[0]);
    }

    [Fact]
    public void Issue8_SpeedCubesKeepsMaxXPAndReadsFractionalTimers()
    {
        NewGame();
        var ms = Get<MainScript>();
        ms.Lvl = 3; ms.MaxXP = 700; ms.Skills[3] = 400;
        Get<Settings>().TimerInt[3] = 30;
        // The video runs 81 seconds before the mini-game opens, and SpeedCubes must still see the
        // menu's MaxXP and timer.
        Run("press CreateVideo 1", "wait 81", "press PlayGame 1");
        Assert.Equal(700, (int)Speed.MaxXP);
        Assert.Equal(30, (int)Speed.TimerInt[3]);
    }
}
