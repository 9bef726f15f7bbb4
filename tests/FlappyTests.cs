// Flappy Cube (scene 1): J20 (PlayGame 0), J21 to J23, J27, and the slips of issue 8.
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

/// <summary>
/// Plays the scene-1 mini game through text commands and checks its score, saving, ad cooldown and
/// tile spawning. Play starts a fresh game, sets the menu's IO to 7 and presses PlayGame 0, so
/// every round begins from a known balance. MoveOnto puts the cube on a named object and runs one
/// frame. Assertions then read the cube's fields, UI texts and ObscuredPrefs. J27 instead registers
/// a scene 9 built in code, holding only a player, a tile prefab and a RoomSpawn.
/// </summary>
public class FlappyTests : GameTest
{
    /// <summary>
    /// Get runs on every use and returns the first Cube in Engine.Objects, so after a reload this
    /// reaches the new scene's cube.
    /// </summary>
    static Cube Cube { get { return Get<Cube>(); } }

    static void Play()
    {
        NewGame();
        Get<MainScript>().IO = 7;
        Run("press PlayGame 0");
    }

    /// <summary>Moves the cube onto an object; the next physics step sends the contact.</summary>
    static void MoveOnto(string name)
    {
        Cube.transform.position = Commands.Find(name).transform.position;
        Engine.Frame();
    }

    [Fact]
    public void J20_PlayGame0LoadsFlappyCubeAfterSaving()
    {
        Play();
        Assert.Equal(1, Engine.Scene);
        Assert.Equal(7, (int)Cube.IO);
        Assert.False(Cube.enabled);
        Assert.True(Active("TextPlay"));
    }

    [Fact]
    public void J21_ARoundEndsOnAWallAndSaves()
    {
        Play();
        Run("tap");
        Assert.True(Cube.enabled);
        Assert.False(Active("TextPlay"));
        // After 1.4 s, a tap and 0.1 s, the cube must be past x 1.2, with the camera 1.5 ahead of
        // it to three decimals.
        Run("wait 1.4", "tap", "wait 0.1");
        Assert.True(Cube.transform.position.x > 1.2f);
        Assert.Equal(Cube.transform.position.x + 1.5f, Get<CameraS>().transform.position.x, 3);
        MoveOnto("Tile(Clone)/IO1");
        MoveOnto("Tile(Clone)/IO1");
        Assert.Equal("2", Text("TextIO0"));
        MoveOnto("StenaDown");
        Assert.True(Active("EndPanel"));
        Assert.Equal("2", Text("TextIO1"));
        Assert.Equal("2", Text("TextIO4"));
        // The 7 IO from Play plus the round's 2 gives 9, which the end panel shows and MenuSave
        // stores in its field 4.
        Assert.Equal("У вас 9 ИО", Text("TextIO3"));
        Assert.Equal(2, ObscuredPrefs.GetInt("RecordFlappyCube"));
        Assert.Equal("9", ObscuredPrefs.GetString("MenuSave").Split(',')[4]);
        Assert.Equal("2", ObscuredPrefs.GetString("MenuSave").Split(',')[2]);
        Run("press ButtonsEnd 1");
        Assert.Equal("У вас 9 ИО", Text("MenuIntText1"));
    }

    [Fact]
    public void J21_ACubeLeftAloneFallsOntoTheFloor()
    {
        Play();
        Run("tap", "wait 3");
        Assert.True(Active("EndPanel"));
        Assert.True(Cube.GameEnd);
    }

    [Fact]
    public void J21_TheRoomKeepsTilesAheadOfTheCube()
    {
        Play();
        Run("tap");
        var tiles = Engine.Objects.Where(o => o.name == "Tile(Clone)").ToList();
        Assert.Equal(new[] { 10f, 20f, 30f, 40f }, tiles.Select(t => t.transform.position.x));
        // Passing x 30, the third of the tiles at 10 to 40, must drop the tile at 10 and add one
        // at 50 within one frame.
        Cube.transform.position = new Vector3(30.5f, 0, 0);
        Engine.Frame();
        var now = Engine.Objects.Where(o => o.name == "Tile(Clone)").ToList();
        Assert.Equal(new[] { 20f, 30f, 40f, 50f }, now.Select(t => t.transform.position.x));
    }

    [Fact]
    public void J21_PickupsAfterTheCrashDontCountAndTheRecordOnlyRises()
    {
        Play();
        // One pickup, a crash on StenaUp, then a pickup after the crash must leave the round at 1.
        // The record stays at 5 because 1 is lower, and IO ends at 7 + 1 = 8.
        ObscuredPrefs.SetInt("RecordFlappyCube", 5);
        Run("tap");
        MoveOnto("Tile(Clone)/IO1");
        MoveOnto("StenaUp");
        MoveOnto("Tile(Clone)/IO1");
        Assert.Equal(1, (int)Cube.IOGame);
        Assert.Equal("5", Text("TextIO4"));
        Assert.Equal(5, ObscuredPrefs.GetInt("RecordFlappyCube"));
        Assert.Equal(8, (int)Cube.IO);
    }

    [Fact]
    public void J22_TheAdDoublesOnceWithItsCooldown()
    {
        Play();
        Run("tap");
        MoveOnto("Tile(Clone)/IO1");
        MoveOnto("Tile(Clone)/IO1");
        MoveOnto("StenaDown");
        // The ad doubles the round's 2 to 4, so IO becomes 7 + 4 = 11 and MenuSave follows.
        Run("press StartCur");
        Assert.Equal(11, (int)Cube.IO);
        Assert.Equal("4", Text("TextIO2"));
        Assert.Equal("У вас 11 ИО", Text("TextIO3"));
        Assert.Equal("11", ObscuredPrefs.GetString("MenuSave").Split(',')[4]);
        Run("wait 1");
        Assert.Equal("59", Text("YouText"));
        Assert.False(Interactable("StartCur"));
        // A press while the button is off changes nothing. After the 60 s cooldown the icon
        // returns but the button stays off, so the doubling happens once per round.
        Run("press StartCur", "wait 59");
        Assert.Equal(11, (int)Cube.IO);
        Assert.True(Active("AdIcon"));
        Assert.False(Active("YouText"));
        Assert.False(Interactable("StartCur"));
    }

    [Fact]
    public void J22_ASavedCooldownReenablesTheButtonInTheNextRound()
    {
        Play();
        Run("tap");
        MoveOnto("StenaDown");
        // 10 of the 60 s pass before ButtonsEnd 0 reloads scene 1, so the new cube holds 50. The
        // next round's button opens only once those run out.
        Run("press StartCur", "wait 10", "press ButtonsEnd 0");
        Assert.Equal(1, Engine.Scene);
        Assert.Equal(50, (int)Cube.TimerInt[3]);
        Run("tap");
        MoveOnto("StenaDown");
        Run("wait 1");
        Assert.False(Interactable("StartCur"));
        Run("wait 49");
        Assert.True(Interactable("StartCur"));
    }

    [Fact]
    public void J23_LeavingReloadsOrGoesBackAndSavesTheTimers()
    {
        Play();
        Cube.TimerInt[0] = 100;
        Run("tap");
        MoveOnto("StenaDown");
        Run("wait 2", "press ButtonsEnd 0");
        Assert.Equal(1, Engine.Scene);
        Assert.Equal(98, (int)Cube.TimerInt[0]);
        Assert.True(Active("TextPlay"));
        Run("tap", "wait 3", "press ButtonsEnd 1");
        Assert.Equal(0, Engine.Scene);
        // About 3 more seconds of round and end panel take 98 down to 95 or 96 by the time the
        // menu reads it.
        Assert.InRange((float)Get<Settings>().TimerInt[0], 95, 96);
    }

    [Fact]
    public void Issue8_MaxXPSurvivesARestartAndAMiniGame()
    {
        NewGame();
        var ms = Get<MainScript>();
        // 350 of 700 is the 50.00% the restarted menu shows. The single pickup must raise MinXP to
        // 351 while MaxXP stays 700.
        ms.Lvl = 3; ms.MaxXP = 700; ms.MinXP = 350;
        Engine.Quit();
        Program.Boot();
        Assert.Equal(700, (int)Get<MainScript>().MaxXP);
        Assert.Equal("3 УР. | 50.00%", Text("MenuIntText2"));
        Run("press PlayGame 0");
        Assert.Equal(700, (int)Cube.MaxXP);
        Run("tap");
        MoveOnto("Tile(Clone)/IO1");
        MoveOnto("StenaDown");
        Run("press ButtonsEnd 1");
        Assert.Equal(700, (int)Get<MainScript>().MaxXP);
        Assert.Equal(351, (int)Get<MainScript>().MinXP);
    }

    [Fact]
    public void Issue8_AMiniGameReadsTheMenusFractionalTimers()
    {
        NewGame();
        Get<MainScript>().Skills[3] = 400;
        Get<Settings>().TimerInt[3] = 30;
        ObscuredPrefs.SetInt("YoutubeTimer", 90);
        Run("press CreateVideo 1", "wait 81");
        // 81 s of video leave the menu's TimerInt[1] at -0.8. The cube must copy TimerInt[3] and
        // the saved YoutubeTimer as they stand.
        Assert.Equal(-0.8f, (float)Get<Settings>().TimerInt[1], 3);
        Run("press PlayGame 0");
        Assert.Equal(30, (int)Cube.TimerInt[3]);
        Assert.Equal(90, (int)Cube.TimerYoutube);
    }

    [Fact]
    public void J27_RoomSpawnKeepsTheTileCountAboveAClimbingPlayer()
    {
        Engine.Register(9, () =>
        {
            var player = new GameObject("Player");
            player.tag = "Player";
            var tile = new GameObject("Tile");
            Engine.Prefab(tile);
            var spawn = new GameObject("RoomSpawn");
            spawn.AddComponent<RoomSpawn>().tilePrefabs = new[] { tile };
        });
        Engine.Load(9);
        // The first frame spawns tiles at y 10 to 40. At y 29 the same four remain. Crossing 30
        // destroys the lowest, which the test expects to compare equal to null, and adds one at
        // 50. Crossing 40 moves the set to 30 to 60.
        Engine.Frame();
        var first = Engine.Objects.Where(o => o.name == "Tile(Clone)").ToList();
        Assert.Equal(new[] { 10f, 20f, 30f, 40f }, first.Select(t => t.transform.position.y));
        var player = GameObject.Find("Player");
        player.transform.position = new Vector3(0, 29, 0);
        Engine.Frame();
        Assert.Equal(first, Engine.Objects.Where(o => o.name == "Tile(Clone)"));
        player.transform.position = new Vector3(0, 31, 0);
        Engine.Frame();
        var now = Engine.Objects.Where(o => o.name == "Tile(Clone)").ToList();
        Assert.Equal(4, now.Count);
        Assert.True(first[0] == null);
        Assert.Equal(new[] { 20f, 30f, 40f, 50f }, now.Select(t => t.transform.position.y));
        player.transform.position = new Vector3(0, 41, 0);
        Engine.Frame();
        Assert.Equal(new[] { 30f, 40f, 50f, 60f }, Engine.Objects.Where(o => o.name == "Tile(Clone)").Select(t => t.transform.position.y));
    }
}
