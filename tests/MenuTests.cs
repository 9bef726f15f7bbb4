// The main menu's jobs (J1 to J8, J10 to J17) through scene 0 as the start builds it.
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Checks the main menu scene: it boots, runs button presses, typed text, dropdown picks and waits
/// as text commands, then asserts on script fields, UI texts, panel positions and saved
/// ObscuredPrefs. Most tests start with NewGame and then set fields such as Money, OH or Skills[3]
/// directly to reach a state quickly. Waits advance the clock that drives video stages, per-minute
/// channel growth and cooldowns. Several tests quit and boot again to check what was saved.
/// </summary>
public class MenuTests : GameTest
{
    /// <summary>
    /// Both look the component up on every use, so after Engine.Quit and Program.Boot they reach
    /// the new instances.
    /// </summary>
    MainScript Ms { get { return Get<MainScript>(); } }
    YoutubeScript You { get { return Get<YoutubeScript>(); } }

    [Fact]
    public void J1_NewGameNamesTheChannel()
    {
        Program.Boot();
        Assert.True(Active("NewGamePanel"));
        Run("type NewGame Канал", "press NewGameButton", "press OpenYoutubePartners 0");
        Assert.False(Active("NewGamePanel"));
        Assert.Equal(1, ObscuredPrefs.GetInt("NewGame"));
        Assert.Equal("Канал", Text("InfoYoutubePanel6"));
    }

    [Fact]
    public void J1_PaidNewGameAddsItsBonus()
    {
        Program.Boot();
        // This is set after Boot but before the NewGameButton press, so the start bonus applies at
        // the press: 6000 money and 500 subscribers.
        ObscuredPrefs.SetString("DonatCheck", "WEDushiiRak");
        Run("type NewGame Канал", "press NewGameButton");
        Assert.Equal(6000, (long)Ms.Money);
        Assert.Equal(500, (long)You.Podpischiki);
    }

    [Fact]
    public void J2_QuitSavesAndTheNextStartRestores()
    {
        NewGame();
        Ms.IO = 30; Ms.OH = 2; Ms.MinXP = 120;
        You.Podpischiki = 1234; You.AllVideo = 4;
        // A skill, a shop item and a 100 video are paid from the starting 1000, leaving 400. After
        // the restart, the item, the skill, 30 s of filming and the timers must all come back.
        Run("press SkillUP 1", "press OpenShop 1", "press ShopItem(Clone)", "press BuyGame 1");
        Run("press CreateVideo 1", "wait 30");
        Get<Settings>().TimerInt[0] = 42;
        Engine.Quit();
        Program.Boot();
        Assert.False(Active("NewGamePanel"));
        Assert.Equal(400, (long)Ms.Money);
        Assert.Equal(30, (int)Ms.IO);
        Assert.Equal(1, (int)Ms.OH);
        Assert.Equal(120, (int)Ms.MinXP);
        Assert.Equal(1, (int)Ms.Skills[1]);
        Assert.Equal(1234, (long)You.Podpischiki);
        Assert.Equal(4, (long)You.AllVideo);
        Assert.Equal("Канал", (string)You.NameChannel);
        Assert.Equal(1, (int)Get<ShopScript>().IntShopItem[0]);
        Assert.Equal(19.5f, (float)You.PlayVideo[3]);
        Assert.Equal(1, (int)Get<BiznesScript>().BiznesList[0].CheckBuy);
        Assert.True(Get<Settings>().TimerInt[0] > 40);
        // The restored video keeps running: one more second reaches the second stage, and its bar
        // is already past 0.37.
        Run("wait 1", "press CreateVideo 0");
        Assert.Equal("Отбираем материал", Text("InfoVideo1"));
        Assert.True(Commands.Find("InfoImage").GetComponent<Image>().fillAmount > 0.37f);
    }

    [Fact]
    public void J3_ExperiencePastMaxRaisesTheLevel()
    {
        NewGame();
        // A video takes 21 + 20 + 20 + 20 = 81 s, and a successful upload adds 25 XP. The total of
        // 490 + 25 = 515 passes the maximum of 500, which gives level 2, one OH and a new maximum
        // of 600. The 15 carried over shows as 15 / 600 = 2.50%.
        Ms.MinXP = 490;
        Ms.Skills[3] = 400;
        Run("press CreateVideo 0", "press CreateVideo 1", "wait 81");
        Assert.Equal(2, (int)Ms.Lvl);
        Assert.Equal(1, (int)Ms.OH);
        Assert.Equal(600, (int)Ms.MaxXP);
        Assert.Equal("2 УР. | 2.50%", Text("MenuIntText2"));
        Assert.Equal(0.025f, Commands.Find("LvlImage").GetComponent<Image>().fillAmount, 3);
    }

    [Fact]
    public void J4_SkillsSpendOHAndShowTheirError()
    {
        NewGame();
        // A new game has no OH, so this press errors. With 2 OH, skills 0 and 2 take one each:
        // DopProcPodpis becomes 0.5 and the first stage time 19.75.
        Run("press SkillUP 0");
        Assert.True(Active("ErrorPanel"));
        Assert.Equal("Вам не хватает ОН, чтобы прокачать этот скилл", Text("ErrorText"));
        Ms.OH = 2;
        Run("press Close ErrorPanel", "press SkillUP 0", "press SkillUP 2");
        Assert.Equal(0, (int)Ms.OH);
        Assert.Equal("1", Text("SkillIntText0"));
        Assert.Equal(0.5f, (float)You.DopProcPodpis);
        Assert.Equal(19.75f, (float)You.PlayVideo[0]);
    }

    [Fact]
    public void J4_SkillTwoStopsAt75()
    {
        NewGame();
        Ms.OH = 76;
        // 76 presses with 76 OH spend only 75, because skill 2 stops at 75. Every stage time stays
        // positive, so a video still advances. At the cap with 0 OH, the cap message wins over the
        // lack of OH.
        for (int i = 0; i < 76; i++) Run("press SkillUP 2");
        Assert.Equal(1, (int)Ms.OH);
        Assert.Equal(75, (int)Ms.Skills[2]);
        Assert.All(You.PlayVideo, stage => Assert.True(stage > 0));
        Run("press CreateVideo 1", "wait 2");
        Assert.Equal("Отбираем материал", Text("InfoVideo1"));
        Ms.OH = 0;
        Run("press SkillUP 2");
        Assert.Equal("К сожалению у вас больше нет возможности прокачать этот скилл", Text("ErrorText"));
    }

    [Fact]
    public void J5_IOForMoney()
    {
        NewGame();
        Ms.IO = 55;
        // Option 1 shows 3000 money for 50 IO. The exchange leaves 5 IO, and the test accepts 4000
        // or 7000 money. A second try fails and leaves IO unchanged.
        Run("pick IntObmen0 1", "press Obmennick 0");
        Assert.Equal("3000 руб", Text("MoneyObmen0"));
        Run("press Obmennick 1");
        Assert.Equal(5, (int)Ms.IO);
        Assert.Contains((long)Ms.Money, new long[] { 4000, 7000 });
        Run("press Obmennick 1");
        Assert.Equal("Вам недостаточно игровых очков для обмена", Text("ErrorText"));
        Assert.Equal(5, (int)Ms.IO);
    }

    [Fact]
    public void J6_IOForOH()
    {
        NewGame();
        Ms.IO = 100;
        // Option 1 here trades 90 IO for 5 OH: 100 - 90 = 10 left, too few for a second trade.
        Run("pick IntObmen1 1", "press ObmennickOH 0");
        Assert.Equal("5 ОН", Text("IOOH3"));
        Run("press ObmennickOH 1");
        Assert.Equal(10, (int)Ms.IO);
        Assert.Equal(5, (int)Ms.OH);
        Run("press ObmennickOH 1");
        Assert.True(Active("ErrorPanel"));
        Assert.Equal(5, (int)Ms.OH);
    }

    [Fact]
    public void J7_PanelsMoveOnAndOffScreen()
    {
        NewGame();
        // The opening presses bring each panel to (0, 0), while OpenClose 1 moves StreamPanelStart
        // off to (1200, -2100). The closing presses send each panel to its own off-screen spot.
        Run("press OpenWorksSkills 0", "press OpenWorksSkills 2", "press OPCLDost 0", "press SettingsButtons 0",
            "press OpenShop 0", "press OCBonus 0", "press OpenClose 1");
        foreach (var panel in new[] { "PanelWorks", "PanelSkills", "PanelDostijenia", "SettingPanel", "PanelShop0", "BonusPanel" })
            Assert.Equal(new Vector2(0, 0), At(panel));
        Assert.Equal(new Vector2(1200, -2100), At("StreamPanelStart"));
        Run("press OpenWorksSkills 1", "press OpenWorksSkills 3", "press OPCLDost 1", "press SettingsButtons 1",
            "press CloseShop 0", "press OCBonus 1");
        Assert.Equal(new Vector2(1200, 0), At("PanelWorks"));
        Assert.Equal(new Vector2(4800, 0), At("PanelSkills"));
        Assert.Equal(new Vector2(0, -4200), At("PanelDostijenia"));
        Assert.Equal(new Vector2(6000, 0), At("SettingPanel"));
        Assert.Equal(new Vector2(-2400, 0), At("PanelShop0"));
        Assert.Equal(new Vector2(3600, 0), At("BonusPanel"));
    }

    [Fact]
    public void J8_MusicTogglesAndResetStartsANewGame()
    {
        NewGame();
        // MusicSave becomes 1, and the AudioSource stays off across a restart until a second
        // press. SettingsButtons 2 prints the link it opens, captured by Output. SettingsButtons 4
        // clears MenuSave and shows the new-game panel.
        Run("press SettingsButtons 3");
        Assert.Equal(1, ObscuredPrefs.GetInt("MusicSave"));
        Assert.False(Get<Settings>().GetComponent<AudioSource>().enabled);
        Assert.Equal("ВКЛЮЧИТЬ", Text("ButtonTextMusic"));
        Assert.Equal("MusicOff", Commands.Find("SettingsButtons 3").GetComponent<Image>().sprite.name);
        Engine.Quit();
        Program.Boot();
        Assert.False(Get<Settings>().GetComponent<AudioSource>().enabled);
        Run("press SettingsButtons 3");
        Assert.True(Get<Settings>().GetComponent<AudioSource>().enabled);
        Assert.Equal("ОТКЛЮЧИТЬ", Text("ButtonTextMusic"));
        Assert.Equal("OpenURL: https://vk.com/examplegamegroup", Output(() => Run("press SettingsButtons 2")).Trim());
        Run("press SettingsButtons 4");
        Assert.True(Active("NewGamePanel"));
        Assert.Equal("", ObscuredPrefs.GetString("MenuSave"));
    }

    [Fact]
    public void J10_VideoTopicChangesTypeTopicAndBudget()
    {
        NewGame();
        // Category 1 with topic 0 shows the console topic. Tochnee 0 steps to the next game, and
        // Budget 0 sets 900. Category 0 brings the budget back to 100.
        Run("press Categoria 1", "press Snimat 0");
        Assert.Equal("КОНСОЛЬ", Text("InfoTextGame0"));
        Run("press Tochnee 0", "press Budget 0");
        Assert.Equal("Консольная игра 2", Text("InfoTextGame1"));
        Assert.Equal("900 руб.", Text("InfoTextGame2"));
        Assert.Equal(900, (int)Get<YoutubeInfo>().IntMoney);
        Run("press Categoria 0");
        Assert.Equal("Влог", Text("InfoTextVideo0"));
        Assert.Equal(100, (int)Get<YoutubeInfo>().IntMoney);
    }

    [Fact]
    public void J11_AVideoGoesThroughItsStagesToAnUpload()
    {
        NewGame();
        // Stages change after 21 s, then every 20 s. The 100 budget is paid at the start (1000 to
        // 900), and a successful upload returns 100 and adds 25 XP.
        Ms.Skills[3] = 400;
        Run("press CreateVideo 0");
        Assert.Equal(new Vector2(0, 0), At("CreatePanel"));
        Run("press CreateVideo 1");
        Assert.Equal(900, (long)Ms.Money);
        Assert.Equal("Снимаем видео", Text("InfoVideo1"));
        Run("wait 21");
        Assert.Equal("Отбираем материал", Text("InfoVideo1"));
        Run("wait 20");
        Assert.Equal("Монтируем видео", Text("InfoVideo1"));
        Run("wait 20");
        Assert.Equal("Заливаем на канал", Text("InfoVideo1"));
        Run("press CreateVideo 0");
        Assert.Equal(new Vector2(0, 0), At("ProgressPanel"));
        Run("wait 20");
        Assert.Equal("Видео успешно загружено на канал и скоро начнет набирать просмотры", Text("InfoVideo3"));
        Assert.Equal(1, (long)You.AllVideo);
        Assert.Equal(25, (int)Ms.MinXP);
        Assert.Equal(1000, (long)Ms.Money);
        Run("press CreateVideo 3");
        Assert.False(Active("ResultPanel"));
    }

    [Fact]
    public void J11_AFailedUploadIsRetried()
    {
        NewGame();
        // A Skills[3] of -4000 makes the upload fail. The retry costs another 100 (900 - 100 =
        // 800) and restarts at the upload stage only.
        Ms.Skills[3] = -4000;
        Run("press CreateVideo 0", "press CreateVideo 1", "wait 81");
        Assert.Equal("Во время загрузки видео на канал, интернет внезапно отключился", Text("InfoVideo3"));
        Assert.Equal("Попробовать заного", Text("CreateVideo 3"));
        Assert.Equal(0, (long)You.AllVideo);
        Ms.Skills[3] = 400;
        Run("press CreateVideo 3");
        Assert.Equal(800, (long)Ms.Money);
        Assert.Equal("Заливаем на канал", Text("InfoVideo1"));
        Run("wait 20");
        Assert.Equal(1, (long)You.AllVideo);
    }

    [Fact]
    public void J11_VideoErrors()
    {
        NewGame();
        // Each error shows until the test fixes its cause: money below the 100 budget, no console,
        // no VR glasses four topics on, then no wheel one further. No error charges anything. With
        // 5000 the video starts and 600 is taken, leaving 4400.
        Ms.Money = 50;
        Run("press CreateVideo 1");
        Assert.Equal("На вашем балансе недостаточно денег для такого бюджета", Text("InfoVideo2"));
        Ms.Money = 5000;
        Run("press Categoria 1", "press Snimat 0", "press CreateVideo 1");
        Assert.Equal("К сожалению, у вас не куплена консоль, чтобы снимать это", Text("InfoVideo2"));
        Get<ShopScript>().IntShopItem[11] = 1;
        for (int i = 0; i < 4; i++) Run("press Tochnee 0");
        Run("press CreateVideo 1");
        Assert.Equal("К сожалению, у вас не куплены VR ОЧКИ, чтобы снимать это", Text("InfoVideo2"));
        Run("press Tochnee 0", "press CreateVideo 1");
        Assert.Equal("К сожалению, у вас не куплен игровой руль, чтобы снимать это", Text("InfoVideo2"));
        Get<ShopScript>().IntShopItem[11] = 3;
        Ms.Money = 100;
        Run("press CreateVideo 1");
        Assert.Equal("На вашем балансе недостаточно денег для такого бюджета", Text("InfoVideo2"));
        Run("press Close VideoErrorPanel", "press Tochnee 1", "press CreateVideo 1");
        Assert.Equal("На вашем балансе недостаточно денег для такого бюджета", Text("InfoVideo2"));
        Assert.Equal(0, (long)You.CheckCreatVideo);
        Assert.Equal(100, (long)Ms.Money);
        Ms.Money = 5000; Ms.Skills[3] = 400;
        Run("press Close VideoErrorPanel", "press CreateVideo 1");
        Assert.False(Active("VideoErrorPanel"));
        Assert.Equal(1, (long)You.CheckCreatVideo);
        Assert.Equal(4400, (long)Ms.Money);
        Run("wait 81", "press CreateVideo 3", "press Tochnee 0", "press CreateVideo 1");
        Assert.False(Active("VideoErrorPanel"));
        Assert.Equal(1, (long)You.CheckCreatVideo);
    }

    [Fact]
    public void J11_TheTenthVideoSwitchesDirectMoney()
    {
        NewGame();
        Ms.Skills[3] = 400;
        // Eleven videos cost 100 each. The test expects ten returns of 100 plus one 250: 1000 -
        // 1100 + 1000 + 250 = 1150. Quit then saves SaveDirect as 1250.
        for (int i = 0; i < 11; i++)
            Run("press CreateVideo 1", "wait 81", "press CreateVideo 3");
        Assert.Equal(10, (int)You.DirectCheck);
        Assert.Equal(1000 - 11 * 100 + 10 * 100 + 250, (long)Ms.Money);
        Engine.Quit();
        Assert.Equal("1250", ObscuredPrefs.GetString("SaveDirect"));
    }

    [Fact]
    public void J12_J15_TheChannelGrowsEachMinuteAndAchievementsMark()
    {
        NewGame();
        You.AllVideo = 60; You.Podpischiki = 5000; You.PartnerkaMoney = 150;
        Ms.Skills[3] = -400;
        // Nothing grows in the first 59 s. At 60 s, views reach at least 600 and money rises by
        // 150 per full 1000 views, using integer division.
        Run("wait 59");
        Assert.Equal(0, (long)You.Prosmotri);
        Assert.False(Active("DostVidFon"));
        Run("wait 1");
        Assert.True(You.Prosmotri >= 600);
        Assert.True(You.Like >= 60);
        Assert.Equal(1000 + You.Prosmotri / 1000 * 150, (long)Ms.Money);
        Assert.Equal(You.Podpischiki.ToString(), Text("InfoYoutubePanel1"));
        Assert.Equal(You.Prosmotri.ToString(), Text("InfoYoutubePanel4"));
        Assert.True(Active("DostVidFon"));
        Assert.True(Active("DostPodFon"));
        Assert.Equal("AchievementDone", Commands.Find("DostVid").GetComponent<Image>().sprite.name);
        Assert.Equal("AchievementLocked", Commands.Find("DostPros").GetComponent<Image>().sprite.name);
        Assert.Equal("AchievementLocked", Commands.Find("DostBiz").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void J12_ALuckyMinuteShowsTheEventPanel()
    {
        NewGame();
        You.AllVideo = 1; You.Podpischiki = 1000;
        // With Skills[3] at 4000, the minute's tick must show the event panel with the new
        // subscriber count.
        Ms.Skills[3] = 4000;
        Run("wait 60");
        Assert.True(Active("EventPanel"));
        Assert.Equal("Подписалось", Text("InfoSobitia1"));
        Assert.Equal(You.Podpischiki.ToString(), Text("InfoYoutubePanel1"));
        Run("press Close EventPanel");
        Assert.False(Active("EventPanel"));
    }

    [Fact]
    public void J13_PromotionBuysSubscribers()
    {
        NewGame();
        // Option 2 costs 500 of the 1000 for 10 to 99 subscribers, and option 4 takes all of
        // 10000. At 250000 subscribers the panel refuses to open and stays at (0, -8400).
        Run("press ReklamaChannel 0");
        Assert.Equal(new Vector2(0, 0), At("PromotionPanel"));
        Run("press ReklamaChannel 2");
        Assert.Equal(500, (long)Ms.Money);
        Assert.InRange((long)You.Podpischiki, 10, 99);
        Assert.Equal("На ваш канал подписалось " + You.Podpischiki + " чел.", Text("InfoVideo2"));
        Run("press ReklamaChannel 3");
        Assert.Equal("Вам не хватает денег, чтобы заказать этот пиар", Text("InfoVideo2"));
        Ms.Money = 10000;
        Run("press ReklamaChannel 4");
        Assert.Equal(0, (long)Ms.Money);
        You.Podpischiki = 250000;
        Run("press ReklamaChannel 1", "press ReklamaChannel 0");
        Assert.Equal("Ваш канал уже довольно популярен и не требует рекламы", Text("InfoVideo2"));
        Assert.Equal(new Vector2(0, -8400), At("PromotionPanel"));
    }

    [Fact]
    public void J14_PartnerProgramsOpenBySubscribers()
    {
        NewGame();
        // At 50000 subscribers, partner 0 gives 25 and locks its button. Partner 1 gives 75 and
        // switches partner 0 off. Partner 2 stays closed.
        Run("press PodklPartner 0");
        Assert.Equal("На вашем канале недостаточно подписчиков для это партнерки", Text("InfoVideo2"));
        You.Podpischiki = 50000;
        Run("press OpenYoutubePartners 2");
        Assert.Equal("PartnerOpen", Commands.Find("PartnerIcon1").GetComponent<Image>().sprite.name);
        Assert.Equal("PartnerClosed", Commands.Find("PartnerIcon2").GetComponent<Image>().sprite.name);
        Run("press PodklPartner 0");
        Assert.Equal(25, (long)You.PartnerkaMoney);
        Assert.Equal("ПОДКЛЮЧЕНА", Text("PodklPartner 0 label"));
        Assert.False(Interactable("PodklPartner 0"));
        Run("press PodklPartner 1");
        Assert.Equal(75, (long)You.PartnerkaMoney);
        Assert.Equal("ОТКЛЮЧЕНА", Text("PodklPartner 0 label"));
        Run("press PodklPartner 2");
        Assert.Equal(75, (long)You.PartnerkaMoney);
    }

    [Fact]
    public void J16_ShopListsAndSellsInOrder()
    {
        NewGame();
        // Items must be bought in order. The first costs 500 (3000 to 2500), and the 2000 one then
        // leaves 500. SaveShop fields 1 to 4 record the purchase. BuyGame 2 and 4 close the item
        // panel and move the error panel to (0, 6000).
        Ms.Money = 3000;
        Run("press OpenShop 0", "press OpenShop 2", "press OpenCategoria 1");
        Assert.Equal("Экшн-камера 1", Text("ShopItem(Clone)/Name"));
        Assert.Equal("2000 РУБ.", Text("ShopItem(Clone)/Price#2"));
        Run("press ShopItem(Clone)#2", "press BuyGame 1");
        Assert.Equal("ЧТОБЫ КУПИТЬ ЭТОТ ТОВАР, СНАЧАЛА КУПИТЕ ПРЕДЫДУЩИЙ", Text("ShopErrorText"));
        Run("press ShopItem(Clone)", "press BuyGame 1");
        Assert.Equal(2500, (long)Ms.Money);
        Assert.Equal(1, (int)Get<ShopScript>().IntShopItem[2]);
        Assert.Equal(0.5f, (float)You.DopProcPodpis);
        Assert.Equal("Экшн-камера 2", Text("ShopItem(Clone)/Name"));
        Assert.Equal("0,1,0,0", string.Join(",", ObscuredPrefs.GetString("SaveShop").Split(',')[1..5]));
        Run("press BuyGame 3", "press OpenCategoria 1", "press ShopItem(Clone)", "press BuyGame 1");
        Assert.Equal(500, (long)Ms.Money);
        Run("press BuyGame 3", "press OpenCategoria 1");
        Assert.Equal("В ЭТОМ ОТДЕЛЕ ЗАКОНЧИЛСЯ ВЕСЬ ТОВАР, НОВЫЙ ВРЯД ЛИ ПОСТУПИТ", Text("ShopErrorText"));
        Ms.Money = 100;
        Run("press OpenCategoria 0", "press ShopItem(Clone)", "press BuyGame 1");
        Assert.Equal("ВАМ НЕ ХВАТАЕТ ДЕНЕГ, ЧТОБЫ КУПИТЬ ЭТО", Text("ShopErrorText"));
        Run("press BuyGame 2", "press BuyGame 4");
        Assert.False(Active("ShopItemInfo"));
        Assert.Equal(new Vector2(0, 6000), At("ShopError"));
    }

    [Fact]
    public void J16_ShopListsFourAtMostAndThreeConsoles()
    {
        NewGame();
        // A category lists at most four items, and OpenShop 5 leaves three active.
        Run("press OpenShop 1", "press OpenShop 3", "press OpenCategoria 0", "press OpenCategoria 1");
        Assert.Equal(4, Engine.Objects.Count(o => o.name == "ShopItem(Clone)"));
        Run("press BuyGame 3", "press OpenShop 5");
        Assert.Equal(3, Engine.Objects.Count(o => o.name == "ShopItem(Clone)" && o.activeInHierarchy));
        Assert.Equal("Игровой руль", Text("ShopItem(Clone)/Name#3"));
    }

    [Fact]
    public void J16_PaidDiscount()
    {
        // This is set before NewGame boots, so the first item shows at 400.
        ObscuredPrefs.SetString("DonatCheck", "WEDushiiRak");
        NewGame();
        Run("press OpenShop 1");
        Assert.Equal("400 РУБ.", Text("ShopItem(Clone)/Price"));
    }

    [Fact]
    public void J17_StreamGrowsEndsAndCoolsDown()
    {
        NewGame();
        Run("press OpenClose 0");
        Assert.Equal("Чтобы начать стрим нужно иметь хотя бы 5000 подписчиков", Text("ErrorText"));
        You.Podpischiki = 5000;
        Run("press OpenClose 0", "press SnimatButton 0", "press TimerButton 0", "press TimerButton 1");
        Assert.Equal(new Vector2(0, 0), At("StreamPanelStart"));
        Assert.Equal("Общение", Text("TextStart0"));
        Assert.Equal("1 МИН.", Text("TextStart1"));
        // Two of the chosen 60 s give 2 / 60 = 3.33%. The stream ends after 60 s with at least 30
        // new subscribers. A restart right away hits a cooldown that reads 14 one second later and
        // allows a stream after 14 more.
        Run("press OpenClose 2", "wait 2");
        Assert.Equal("3.33%", Text("TextStream0"));
        Assert.NotEqual("0", Text("TextStream3"));
        Run("wait 60");
        Assert.True(Active("EndStreamPanel"));
        Assert.False(Active("StreamPanel"));
        Assert.Equal("60 СЕК.", Text("TextEndStream0"));
        Assert.True(You.Podpischiki >= 5000 + 30);
        Run("press OpenClose 4", "press OpenClose 2");
        Assert.StartsWith("Нельзя так часто проводить стрим. Осталось ", Text("ErrorText"));
        Assert.Equal("0 РУБ.", Get<StreamScript>().TextStream[4].text);
        Run("wait 1");
        Assert.Equal(14f, ObscuredPrefs.GetFloat("TimerStreamSave"));
        Run("wait 14", "press OpenClose 2");
        Assert.True(Active("StreamPanel"));
        Run("press OpenClose 5", "wait 2");
        Assert.True(Active("EndStreamPanel"));
        Assert.Equal("0 СЕК.", Text("TextEndStream0"));
    }

    [Fact]
    public void J17_NoStreamWhileAVideoIsMade()
    {
        NewGame();
        You.Podpischiki = 5000;
        // A video in progress blocks a stream even with 5000 subscribers.
        Run("press CreateVideo 1", "press OpenClose 2");
        Assert.Equal("Вы не можете запустить стрим поки идет процесс съемки видео", Text("ErrorText"));
        Assert.False(Active("StreamPanel"));
    }
}
