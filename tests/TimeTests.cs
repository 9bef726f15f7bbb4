// Away earnings and mini-game time (J18, J19), with the time server stand-in run on loopback.
using System;
using System.Globalization;
using System.Net;
using System.Net.Http;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

/// <summary>
/// Checks away earnings and mini-game time. Each test starts a TimeServer on loopback and points
/// HttpClient.DefaultProxy at it, so the HTTP requests of a boot reach that server; Dispose puts
/// the previous proxy back. AwayFor starts a game, quits, backdates the "Last" save, and boots
/// again so that boot credits the gap. The facts check the away panel's text and sums, a failed
/// time request, overflow over a month, Russian word forms, and mini-game minutes credited on the
/// next menu start.
/// </summary>
public class TimeTests : GameTest
{
    /// <summary>
    /// Port 0 is passed, and the port actually used is read back from Port.
    /// </summary>
    readonly TimeServer server = new TimeServer(0);
    readonly IWebProxy before = HttpClient.DefaultProxy;

    public TimeTests()
    {
        // xUnit builds a new instance for each test, so each fact gets its own server and proxy.
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + server.Port);
    }

    public override void Dispose()
    {
        HttpClient.DefaultProxy = before;
        server.Dispose();
        base.Dispose();
    }

    static void AwayFor(TimeSpan away, int videos)
    {
        NewGame();
        Get<YoutubeScript>().AllVideo = videos;
        Engine.Quit();
        // The invariant culture keeps the stamp's digits and separators fixed whatever the current
        // culture is.
        ObscuredPrefs.SetString("Last", (DateTime.Now - away).ToString("yyyy/M/d/H/m/s", CultureInfo.InvariantCulture));
        Program.Boot();
    }

    [Fact]
    public void J18_TheAwayPanelShowsTheTimeInWordsAndCreditsIt()
    {
        AwayFor(new TimeSpan(2, 3, 21, 0), 1);
        Assert.True(Active("AFKPanel"));
        Assert.Equal("2 дня 3 часа 21 минуту ", Text("TextInfo0"));
        long credited = Get<MainScript>().Money - 1000;
        Assert.Equal(credited + " РУБ.", Text("TextInfo1"));
        // Two days, three hours and 21 minutes are 3081 minutes, so at least 3081 * 10 / 40 = 770
        // must be paid.
        Assert.True(credited >= 3081 * 10 / 40);
    }

    [Fact]
    public void J18_TheChannelFiguresShownAreTheOnesCredited()
    {
        AwayFor(new TimeSpan(0, 5, 0, 0), 3);
        Assert.True(Active("AFKPanel"));
        var you = Get<YoutubeScript>();
        Assert.Equal("5 часов ", Text("TextInfo0"));
        Assert.Equal((Get<MainScript>().Money - 1000) + " РУБ.", Text("TextInfo1"));
        int gained = int.Parse(Text("TextInfo2").Split(' ')[0]), lost = int.Parse(Text("TextInfo3").Split(' ')[0]);
        // The channel's subscriber total equals the shown gain minus the shown loss.
        Assert.Equal(gained - lost, (long)you.Podpischiki);
        Assert.Equal(you.Prosmotri.ToString(), Text("TextInfo4"));
        // With integer division, 3 * 10 * 300 / 80 = 112 views at least.
        Assert.True(you.Prosmotri >= 3 * 10 * 300 / 80);
    }

    [Fact]
    public void J18_WithTheServerDownTheErrorIsPrintedAndNoPanelShows()
    {
        AwayFor(new TimeSpan(1, 0, 0, 0), 0);
        server.Dispose();
        // With the server gone the request fails, the boot prints an error, and the money stays at
        // 1000.
        Assert.StartsWith("Ошибка: ", Output(Program.Boot));
        Assert.False(Active("AFKPanel"));
        Assert.Equal(1000, (long)Get<MainScript>().Money);
    }

    [Fact]
    public void J18_AMonthAwayWithManyVideosDoesNotOverflow()
    {
        AwayFor(new TimeSpan(30, 0, 0, 0), 800);
        // Thirty days with 800 videos must give at least 27,000,000 views without going past
        // int.MaxValue.
        Assert.InRange((long)Get<YoutubeScript>().Prosmotri, 27000000, int.MaxValue);
    }

    [Fact]
    public void J18_J19_BusinessesEarnWithoutVideos()
    {
        AwayFor(new TimeSpan(0, 4, 0, 0), 0);
        Assert.Equal("60 РУБ.", Text("TextInfo1"));
        Assert.Equal(1060, (long)Get<MainScript>().Money);
        // Four hours without videos pay 60, and a 130-second mini-game adds 20 more on return.
        Run("press PlayGame 1", "press FunctionGame 0", "wait 130", "press ButtonsEnd 1");
        Assert.Equal(1080, (long)Get<MainScript>().Money);
    }

    [Theory]
    [InlineData(1, " день ", " час ", " минуту ")]
    [InlineData(2, " дня ", " часа ", " минуты ")]
    [InlineData(5, " дней ", " часов ", " минут ")]
    [InlineData(11, " дней ", " часов ", " минут ")]
    [InlineData(21, " день ", " час ", " минуту ")]
    public void J18_WordForms(int n, string days, string hours, string minutes)
    {
        Program.Boot();
        var time = Get<TimeCheck>();
        // Days, hours and minutes all use n, so all three words take the same form: 11 takes the
        // same form as 5, and 21 the same as 1.
        time.ts = new TimeSpan(n, n, n, 0);
        time.Sclon();
        Assert.Equal(days, (string)time.TextDays);
        Assert.Equal(hours, (string)time.TextHours);
        Assert.Equal(minutes, (string)time.TextMinutes);
    }

    [Fact]
    public void J19_MiniGameMinutesAreCreditedWhenTheMenuStartsAgain()
    {
        NewGame();
        Get<YoutubeScript>().AllVideo = 2;
        Run("press PlayGame 1", "press FunctionGame 0", "wait 130", "press ButtonsEnd 1");
        Assert.Equal(0, ObscuredPrefs.GetInt("YoutubeTimer"));
        Assert.Equal(1020, (long)Get<MainScript>().Money);
        Assert.True(Get<YoutubeScript>().Prosmotri >= 2 * 2 * 10);
        Engine.Quit();
        // A second boot must not pay the mini-game minutes again; the YoutubeTimer save is already
        // back at 0.
        Program.Boot();
        Assert.Equal(1020, (long)Get<MainScript>().Money);
    }
}
