// Scene 0, the main menu, in its plainest working form: the objects, UI and data that the scripts
// reach, with the values Unity's editor would hold. No game rule lives here.
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the menu scene by creating GameObjects and assigning script fields directly. Build makes
/// the shared camera object and the main screen, then hands the channel, bonus, shop and stream
/// parts to the helpers below.
/// </summary>
public static class MenuScene
{
    /// <summary>World units per canvas unit: the canvas scales its units into the world.</summary>
    public const float CanvasScale = 0.0045f;

    public static void Build()
    {
        // Every camera script goes onto this one object, so any of them can reach another with
        // GetComponent; the achievements setup relies on that to get BiznesScript.
        var cam = new GameObject("Main Camera");
        var ms = cam.AddComponent<MainScript>();
        var you = cam.AddComponent<YoutubeScript>();
        var info = cam.AddComponent<YoutubeInfo>();
        var settings = cam.AddComponent<Settings>();
        var bonus = cam.AddComponent<OpenBonus>();
        var time = cam.AddComponent<TimeCheck>();
        var biz = cam.AddComponent<BiznesScript>();
        var ad = cam.AddComponent<Reklama>();
        cam.AddComponent<AudioSource>();
        // These four scripts live on separate objects and reach the camera scripts only through
        // the fields wired below.
        var shop = new GameObject("Shop").AddComponent<ShopScript>();
        var dost = new GameObject("Dost").AddComponent<DostScript>();
        var stream = new GameObject("Stream").AddComponent<StreamScript>();
        var direct = new GameObject("Direct").AddComponent<DirectScript>();
        var canvas = Ui.Panel("Canvas", null).transform;
        canvas.localScale = new Vector3(CanvasScale, CanvasScale, 1);

        // Main screen
        var menu = Ui.Panel("Menu", canvas).transform;
        ms.MenuIntText = Ui.Texts("MenuIntText", menu, 4);
        ms.LvlImage = Ui.Image("LvlImage", menu);
        ms.Money = 1000; ms.Lvl = 1; ms.MaxXP = 500;
        ms.Skills = new ObscuredInt[4];
        // Helper-made buttons are named "Method argument", here "OpenWorksSkills 0" and
        // "OpenWorksSkills 2"; arguments 1 and 3 are wired on the works and skills panels.
        Ui.Button(menu, ms, "OpenWorksSkills", 0);
        Ui.Button(menu, ms, "OpenWorksSkills", 2);
        // Each play button is named by hand and carries two chained calls: settings.AllSave is
        // listed before ms.PlayGame with the scene's argument.
        Ui.Button("PlayGame 0", menu).Wire(settings, "AllSave").Wire(ms, "PlayGame", 0);
        Ui.Button("PlayGame 1", menu).Wire(settings, "AllSave").Wire(ms, "PlayGame", 1);
        Ui.Button(menu, settings, "SettingsButtons", 0);
        Ui.Button(menu, shop, "OpenShop", 0);
        Ui.Button(menu, bonus, "OCBonus", 0);
        Ui.Button(menu, dost, "OPCLDost", 0);
        Ui.Button(menu, you, "OpenYoutubePartners", 0);
        Ui.Button(menu, you, "OpenYoutubePartners", 2);
        Ui.Button(menu, you, "CreateVideo", 0);
        Ui.Button(menu, you, "ReklamaChannel", 0);
        Ui.Button(menu, stream, "OpenClose", 0);
        ad.YouCheck = Ui.Button("YouCheck", menu);
        ad.YouText = Ui.Text("YouText", ad.YouCheck.transform, "Включить рекламу");

        var newGame = Ui.Panel("NewGamePanel", canvas, active: false);
        ms.NewGamePanel = newGame;
        ms.NewGame = Ui.Text("NewGame", newGame.transform);
        Ui.Button(newGame.transform, ms, "NewGameButton");

        ms.ErrorPanel = Ui.Panel("ErrorPanel", canvas, active: false);
        ms.ErrorText = Ui.Text("ErrorText", ms.ErrorPanel.transform);
        // Ui.Close adds a "Close ErrorPanel" button whose call is SetActive(false) on the panel.
        // BuildStream copies this panel and text, so they must exist before that helper runs.
        Ui.Close(ms.ErrorPanel);

        // Works (exchanges) and skills
        ms.PanelWorks = Ui.Panel("PanelWorks", canvas, 1200);
        var works = ms.PanelWorks.transform;
        // Two Dropdowns on their own panels; "pick IntObmen0 1" sets the first one's value.
        ms.IntObmen = new[] { Ui.Panel("IntObmen0", works).AddComponent<Dropdown>(), Ui.Panel("IntObmen1", works).AddComponent<Dropdown>() };
        ms.MoneyObmen = Ui.Texts("MoneyObmen", works, 1);
        ms.IOOH = Ui.Texts("IOOH", works, 4);
        // Two rows per list, matching the two Obmennick and two ObmennickOH buttons built just
        // below. For example, row 0 of ObmenMoney pairs Money 500 with KolvoIO 10.
        ms.ObmenMoney = new List<OMoney> { new OMoney { Money = 500, KolvoIO = 10 }, new OMoney { Money = 3000, KolvoIO = 50 } };
        ms.ObmenOH = new List<OOH> { new OOH { OH = 1, KolvoIO = 20 }, new OOH { OH = 5, KolvoIO = 90 } };
        for (int i = 0; i < 2; i++) Ui.Button(works, ms, "Obmennick", i);
        for (int i = 0; i < 2; i++) Ui.Button(works, ms, "ObmennickOH", i);
        Ui.Button(works, ms, "OpenWorksSkills", 1);
        ms.PanelSkills = Ui.Panel("PanelSkills", canvas, 4800);
        ms.SkillIntText = Ui.Texts("SkillIntText", ms.PanelSkills.transform, 4);
        for (int i = 0; i < 4; i++) Ui.Button(ms.PanelSkills.transform, ms, "SkillUP", i);
        Ui.Button(ms.PanelSkills.transform, ms, "OpenWorksSkills", 3);

        // Settings
        settings.ShopPanel = shop;
        settings.DS = direct;
        settings.TimerInt = new ObscuredFloat[4];
        settings.SettingPanel = Ui.Panel("SettingPanel", canvas, 6000);
        var sp = settings.SettingPanel.transform;
        // Two sprites, in the order MusicOn then MusicOff. The music button below is the only
        // settings button given an Image and a label text.
        settings.ButtonMusicSprite = Ui.Sprites("MusicOn", "MusicOff");
        var music = Ui.Button(sp, settings, "SettingsButtons", 3);
        settings.ButtonMusic = music.gameObject.AddComponent<Image>();
        settings.ButtonTextMusic = Ui.Text("ButtonTextMusic", music.transform);
        foreach (var i in new[] { 1, 2, 4 }) Ui.Button(sp, settings, "SettingsButtons", i);

        // BuildStream runs after the error panel is built because it copies ms.ErrorPanel and
        // ms.ErrorText; earlier, it would copy null.
        BuildChannel(canvas, ms, you, info, shop, direct, dost);
        BuildBonus(canvas, ms, bonus);
        BuildShop(canvas, ms, you, shop);
        BuildStream(canvas, ms, you, stream);

        // Away panel and businesses
        time.checkD = new[] { " день ", " дня ", " дней " };
        time.checkH = new[] { " час ", " часа ", " часов " };
        time.checkM = new[] { " минуту ", " минуты ", " минут " };
        time.AFKPanel = Ui.Panel("AFKPanel", canvas, active: false);
        time.TextInfo = Ui.Texts("TextInfo", time.AFKPanel.transform, 5);
        Ui.Close(time.AFKPanel);
        // Four entries. Only the first starts with MoneyBiz 10 and CheckBuy 1; the other three
        // keep ObscuredInt defaults.
        biz.BiznesList = new List<Biznes>
        {
            new Biznes { MoneyBiz = 10, CheckBuy = 1 }, new Biznes(), new Biznes(), new Biznes(),
        };
    }

    /// <summary>
    /// Wires the channel screens: the cross-references between the scripts, the nine PanelYoutubs
    /// screens, the video topic lists, the PPY tiers and one achievement of each kind.
    /// </summary>
    static void BuildChannel(Transform canvas, MainScript ms, YoutubeScript you, YoutubeInfo info, ShopScript shop, DirectScript direct, DostScript dost)
    {
        you.MCameraObject = ms; you.YCameraObject = info; you.SCamera = shop; you.DP = direct; you.DS = dost;
        direct.MS = ms; direct.YOU = you;
        // NachislenieDeneg(0) adds 100 to both money totals and also bumps DirectCheck;
        // NachislenieDeneg(1) adds 250 and nothing else.
        direct.MoneyVideo = new ObscuredInt[] { 100, 250 };
        you.PlayVideo = new ObscuredFloat[] { 20, 20, 20, 20 };
        // The nine slots are filled one by one below, each index holding the panel created beside
        // it. The positioned ones are stacked 2100 canvas units apart, so -8400 is 37.8 world
        // units down.
        var p = you.PanelYoutubs = new GameObject[9];
        p[0] = Ui.Panel("ChannelPanel", canvas, -1200);
        you.InfoYoutubePanel = Ui.Texts("InfoYoutubePanel", p[0].transform, 7);
        Ui.Button(p[0].transform, you, "OpenYoutubePartners", 1);
        p[1] = Ui.Panel("PartnersPanel", canvas, 0, -2100);
        you.NAPartnerka = Ui.Sprites("PartnerClosed", "PartnerOpen");
        // All three icons start with NAPartnerka[0]. They sit next to three labelled PodklPartner
        // buttons, 0 to 2.
        you.PartnerIcon = Ui.Images("PartnerIcon", p[1].transform, 3, you.NAPartnerka[0]);
        you.partnerki = new Button[3];
        for (int i = 0; i < 3; i++) you.partnerki[i] = Ui.Button(p[1].transform, you, "PodklPartner", i, "ПОДКЛЮЧИТЬ");
        Ui.Button(p[1].transform, you, "OpenYoutubePartners", 3);

        p[2] = Ui.Panel("CreatePanel", canvas, 0, -4200);
        var create = p[2].transform;
        info.Panels = new[] { Ui.Panel("VideoPanel", create), Ui.Panel("GamePanel", create, active: false) };
        info.InfoTextVideo = Ui.Texts("InfoTextVideo", info.Panels[0].transform, 3);
        info.InfoTextGame = Ui.Texts("InfoTextGame", info.Panels[1].transform, 3);
        // Ui.Rows makes one row per number, named "Влог 1" and "Влог 2", with Money set to {n,
        // 3n}. So Vblog[0].Money is {100, 300} and Vblog[1].Money is {200, 600}.
        info.Vblog = Ui.Rows<Videoblog>("Влог", 100, 200);
        info.Bblog = Ui.Rows<Biutiblog>("Бьюти", 150, 250);
        info.Lhack = Ui.Rows<Lifehack>("Лайфхак", 100, 200);
        info.SPovar = Ui.Rows<ShefPovar>("Рецепт", 200, 300);
        info.Pranck = Ui.Rows<PranckV>("Пранк", 250, 350);
        info.Challendj = Ui.Rows<ChallendjV>("Челлендж", 300, 400);
        info.Reakcia = Ui.Rows<ReakciaV>("Реакция", 100, 150);
        info.Obzor = Ui.Rows<ObzorV>("Обзор", 200, 400);
        info.PC = Ui.Rows<PCVideo>("ПК игра", 100, 300);
        // Six numbers give six console rows.
        info.Console = Ui.Rows<ConVideo>("Консольная игра", 200, 300, 400, 500, 600, 700);
        info.UnBox = Ui.Rows<UnBoxing>("Распаковка", 300, 500);
        // The video panel opens on the first topic: Vblog[0].Name and 100 руб. from
        // Vblog[0].Money[0], which IntMoney also holds.
        info.InfoTextVideo[0].text = "Влог";
        info.InfoTextVideo[1].text = info.Vblog[0].Name;
        info.InfoTextVideo[2].text = info.Vblog[0].Money[0] + " руб.";
        info.IntMoney = info.Vblog[0].Money[0];
        // Eight buttons, "Categoria 0" through "Budget 1", one for each method with arguments 0
        // and 1.
        foreach (var m in new[] { "Categoria", "Snimat", "Tochnee", "Budget" })
            for (int i = 0; i < 2; i++) Ui.Button(create, info, m, i);
        Ui.Button(create, you, "CreateVideo", 1);
        Ui.Button(create, you, "OpenYoutubePartners", 4);

        p[3] = Ui.Panel("ProgressPanel", canvas, 0, -6300);
        p[4] = Ui.Panel("VideoProgress", p[3].transform);
        you.InfoImage = Ui.Image("InfoImage", p[4].transform);
        you.KnopkiSprite = Ui.Sprites("SilverButton", "GoldButton", "DiamondButton", "RubyButton");
        you.KnopkiIcon = Ui.Images("KnopkiIcon", p[3].transform, 4, null);
        Ui.Button(p[3].transform, you, "OpenYoutubePartners", 5);
        // InfoVideo is spread over panels: 0 and 1 on VideoProgress, 2 on VideoErrorPanel and 3 on
        // ResultPanel. Slot 4 is a Text added onto the "CreateVideo 3" button itself.
        you.InfoVideo = new Text[5];
        you.InfoVideo[0] = Ui.Text("InfoVideo0", p[4].transform);
        you.InfoVideo[1] = Ui.Text("InfoVideo1", p[4].transform);
        p[5] = Ui.Panel("VideoErrorPanel", canvas, active: false);
        you.InfoVideo[2] = Ui.Text("InfoVideo2", p[5].transform);
        Ui.Close(p[5]);
        p[6] = Ui.Panel("PromotionPanel", canvas, 0, -8400);
        for (int i = 1; i < 5; i++) Ui.Button(p[6].transform, you, "ReklamaChannel", i);
        p[7] = Ui.Panel("ResultPanel", canvas, active: false);
        you.InfoVideo[3] = Ui.Text("InfoVideo3", p[7].transform);
        you.InfoVideo[4] = Ui.Button(p[7].transform, you, "CreateVideo", 3).gameObject.AddComponent<Text>();
        p[8] = Ui.Panel("EventPanel", canvas, active: false);
        you.InfoSobitia = Ui.Texts("InfoSobitia", p[8].transform, 3);
        Ui.Close(p[8]);

        // Views, subscribers, unsubscriptions, likes and dislikes a video brings each minute, by tier.
        for (int i = 0; i < 8; i++)
        {
            // k runs from 1 to 8 and scales the ranges by k squared. For i = 2, k = 3 gives
            // VideoInt 20, ProsmotriMin 90 to ProsmotriMax 270, PodpiskiMin 18 to PodpiskiMax 54,
            // LikeMin 9 to LikeMax 36, and 0 to 9 for the other two pairs.
            int k = i + 1;
            you.PPY.Add(new PPYoutube
            {
                VideoInt = new[] { 5, 10, 20, 35, 50, 80, 120, 200 }[i],
                ProsmotriMin = 10 * k * k, ProsmotriMax = 30 * k * k,
                PodpiskiMin = 2 * k * k, PodpiskiMax = 6 * k * k,
                ОtpisMin = 0, ОtpisMax = k * k,
                LikeMin = k * k, LikeMax = 4 * k * k,
                DisLikeMin = 0, DisLikeMax = k * k,
            });
        }

        // Achievements: one of each kind.
        dost.YOU = you;
        // GetComponent searches only the object it is called on. It finds BiznesScript because
        // that was added to the same camera object as YoutubeScript.
        dost.BS = you.GetComponent<BiznesScript>();
        dost.Icon = new Sprite("AchievementDone");
        dost.PanelDostijenia = Ui.Panel("PanelDostijenia", canvas, 0, -4200);
        var d = dost.PanelDostijenia.transform;
        var none = new Sprite("AchievementLocked");
        // Each achievement row gets a name, a locked icon, a hidden FonWhite panel and its
        // IntZhach target: 1000, 10, 1000000 and 150.
        dost.DostPod.Add(new PodpischikiD { NameGame = "1000 подписчиков", ImageIcon = Ui.Image("DostPod", d, none), FonWhite = Ui.Panel("DostPodFon", d, active: false), IntZhach = 1000 });
        dost.DostVid.Add(new VideoD { NameGame = "10 видео", ImageIcon = Ui.Image("DostVid", d, none), FonWhite = Ui.Panel("DostVidFon", d, active: false), IntZhach = 10 });
        dost.DostPros.Add(new ProsmotriD { NameGame = "1000000 просмотров", ImageIcon = Ui.Image("DostPros", d, none), FonWhite = Ui.Panel("DostProsFon", d, active: false), IntZhach = 1000000 });
        dost.DostBiz.Add(new BiznesD { NameGame = "Доход 150 в минуту", ImageIcon = Ui.Image("DostBiz", d, none), FonWhite = Ui.Panel("DostBizFon", d, active: false), IntZhach = 150 });
        Ui.Button(d, dost, "OPCLDost", 1);
    }

    static void BuildBonus(Transform canvas, MainScript ms, OpenBonus bonus)
    {
        bonus.CameraObject = ms;
        var panel = Ui.Panel("BonusPanel", canvas, 3600).transform;
        // TextBInfo is filled out of order: slots 2 and 3 label the two OPCase buttons, and slots
        // 0 and 1 sit on the result panel.
        bonus.TextBInfo = new Text[4];
        bonus.ButtonBonus = new Button[2];
        bonus.ButtonBonus[0] = Ui.Button(panel, bonus, "OPCase", 0);
        bonus.ButtonBonus[1] = Ui.Button(panel, bonus, "OPCase", 1);
        bonus.TextBInfo[2] = Ui.Text("TextBInfo2", bonus.ButtonBonus[0].transform, "Реклама (х1.5)");
        bonus.TextBInfo[3] = Ui.Text("TextBInfo3", bonus.ButtonBonus[1].transform, "Обычно (х1)");
        bonus.RuletcaPanel = Ui.Panel("RuletcaPanel", panel, active: false);
        // This panel, at x 11400 inside the hidden RuletcaPanel, gets a Scroll pointing back at
        // OpenBonus and a horizontal layout with spacing 240.
        bonus.SP = Ui.Panel("SP", bonus.RuletcaPanel.transform, 11400);
        bonus.SP.AddComponent<Scroll>().cs = bonus;
        bonus.SP.AddComponent<HorizontalLayoutGroup>().spacing = 240;
        var result = Ui.Panel("BonusResult", panel, active: false);
        bonus.BonusInfo = new[] { panel.gameObject, result };
        bonus.TextBInfo[0] = Ui.Text("TextBInfo0", result.transform);
        bonus.TextBInfo[1] = Ui.Text("TextBInfo1", result.transform);
        bonus.SpriteBInfo = Ui.Image("SpriteBInfo", result.transform);
        Ui.Button(panel, bonus, "OCBonus", 1);
        bonus.BonusDeleted = new GameObject[35];

        // The tile is built without a parent and registered with Engine.Prefab; its 240-by-240
        // collider equals the layout spacing above.
        var tile = Ui.Panel("BonusTile", null);
        var item = tile.AddComponent<ItemBonus>();
        item.BonusText = Ui.Text("BonusText", tile.transform);
        item.Icon = Ui.Image("Icon", tile.transform);
        tile.AddComponent<BoxCollider2D>().size = new Vector2(240, 240);
        Engine.Prefab(tile);
        bonus.PrefabBonus = tile;

        // Three prizes a tier; within a tier the thresholds 100, 50 and 20 let each be drawn.
        int[] shans = { 100, 50, 20 };
        // Row i holds Money, OH and IO in that order, with exactly one nonzero column. For
        // example, i = 4 gives "Приз 5", sprite Prize5, ShansRAND 50 and OH 1.
        int[,] prizes = { { 100, 0, 0 }, { 250, 0, 0 }, { 0, 0, 5 }, { 1000, 0, 0 }, { 0, 1, 0 }, { 0, 0, 20 }, { 5000, 0, 0 }, { 0, 3, 0 }, { 0, 0, 100 } };
        for (int i = 0; i < 9; i++)
            bonus.CaseB.Add(new CaseBonus
            {
                NameItem = "Приз " + (i + 1), SpriteBonus = new Sprite("Prize" + (i + 1)), ShansRAND = shans[i % 3],
                Money = prizes[i, 0], OH = prizes[i, 1], IO = prizes[i, 2],
            });
    }

    static void BuildShop(Transform canvas, MainScript ms, YoutubeScript you, ShopScript shop)
    {
        shop.CameraObject = ms;
        shop.YouCam = you;
        // Eighteen slots, as many as the item lists assigned at the end of this method.
        shop.IntShopItem = new ObscuredInt[18];
        shop.ButtonGame = new GameObject[4];
        // PanelShop[0] sits at x -2400, and the other three stack down at y -2100, -4200 and
        // -6300.
        shop.PanelShop = new[] { Ui.Panel("PanelShop0", canvas, -2400), Ui.Panel("PanelShop1", canvas, 0, -2100), Ui.Panel("PanelShop2", canvas, 0, -4200), Ui.Panel("PanelShop3", canvas, 0, -6300) };
        for (int i = 1; i < 6; i++) Ui.Button(shop.PanelShop[0].transform, shop, "OpenShop", i);
        Ui.Button(shop.PanelShop[0].transform, shop, "CloseShop", 0);
        // Panel 1 gets OpenCategoria 0 to 3, and panels 2 and 3 get 0 to 5; each gets CloseShop s
        // + 1, that is 2, 3 and 4. Because names repeat across panels, a press needs a spec like
        // "PanelShop2/OpenCategoria 0" to reach a given one.
        for (int s = 1; s < 4; s++)
        {
            for (int i = 0; i < (s == 1 ? 4 : 6); i++) Ui.Button(shop.PanelShop[s].transform, shop, "OpenCategoria", i);
            Ui.Button(shop.PanelShop[s].transform, shop, "CloseShop", s + 1);
        }
        var list = Ui.Panel("ShopList", canvas, active: false);
        // ShopBuyPanel order: 0 is the hidden ShopList, 1 is ShopItems inside it, 2 is the hidden
        // item info panel and 3 is the hidden error panel.
        shop.ShopBuyPanel = new[] { list, Ui.Panel("ShopItems", list.transform), Ui.Panel("ShopItemInfo", canvas, active: false), Ui.Panel("ShopError", canvas, active: false) };
        // BuyGame arguments are spread over the panels: 3 on the list, 1 and 2 on the info panel
        // and 4 on the error panel.
        Ui.Button(list.transform, shop, "BuyGame", 3);
        shop.ShopInfo = Ui.Texts("ShopInfo", shop.ShopBuyPanel[2].transform, 2);
        Ui.Button(shop.ShopBuyPanel[2].transform, shop, "BuyGame", 1);
        Ui.Button(shop.ShopBuyPanel[2].transform, shop, "BuyGame", 2);
        shop.ErrorText = Ui.Text("ShopErrorText", shop.ShopBuyPanel[3].transform);
        Ui.Button(shop.ShopBuyPanel[3].transform, shop, "BuyGame", 4);

        // A GamePrefab with an icon and three texts, plus a Button on the same object wired to
        // BuyItem with no argument.
        var item = Ui.Panel("ShopItem", null);
        var gp = item.AddComponent<GamePrefab>();
        gp.Icon = Ui.Image("Icon", item.transform);
        gp.Name = Ui.Text("Name", item.transform);
        gp.Price = Ui.Text("Price", item.transform);
        gp.Bonus = Ui.Text("Bonus", item.transform);
        item.AddComponent<Button>().Wire(gp, "BuyItem");
        Engine.Prefab(item);
        shop.prefab = item;

        // Two numbers make two items priced 500 and 2000, with IDs 1 and 2. BonusT reads "+5" for
        // row types with a BonusInt field and "+0.5" otherwise.
        shop.InternetB = Ui.Rows<Internet>("Интернет", 500, 2000);
        shop.AllCam = Ui.Rows<Camers>("Камера", 500, 2000);
        shop.EkshnCam = Ui.Rows<EkshnCamers>("Экшн-камера", 500, 2000);
        shop.WebCam = Ui.Rows<WebCamers>("Веб-камера", 500, 2000);
        shop.CamP = Ui.Rows<CamProchee>("Штатив", 500, 2000);
        shop.PC = Ui.Rows<Computer>("Компьютер", 500, 2000);
        shop.Mon = Ui.Rows<Monitor>("Монитор", 500, 2000);
        shop.Mouse = Ui.Rows<Mishki>("Мышка", 500, 2000);
        shop.Klava = Ui.Rows<Klaviaturi>("Клавиатура", 500, 2000);
        shop.Naush = Ui.Rows<Naushniki>("Наушники", 500, 2000);
        shop.Micro = Ui.Rows<Microfoni>("Микрофон", 500, 2000);
        shop.Console = Ui.Rows<ConsolTD>("Консоль", 1000, 1500, 2000);
        shop.Console[1].NameGame = "VR очки";
        shop.Console[2].NameGame = "Игровой руль";
        shop.Tel = Ui.Rows<Telefon>("Телефон", 500, 2000);
        shop.Plansh = Ui.Rows<Planshet>("Планшет", 500, 2000);
        shop.Pleer = Ui.Rows<PleerS>("Плеер", 500, 2000);
        shop.Smart = Ui.Rows<SmartClock>("Умные часы", 500, 2000);
        shop.Nout = Ui.Rows<Noutbuki>("Ноутбук", 500, 2000);
        shop.ProchGadj = Ui.Rows<ProcheeGadjet>("Гаджет", 500, 2000);
    }

    static void BuildStream(Transform canvas, MainScript ms, YoutubeScript you, StreamScript stream)
    {
        stream.YOU = you;
        stream.MS = ms;
        stream.ErrorPanel = ms.ErrorPanel;
        stream.ErrorText = ms.ErrorText;
        // Four names and four durations by index. The start texts below open on entry 0 of each,
        // "Игры" and "1 МИН.".
        stream.StringSmotret = new ObscuredString[] { "Игры", "Общение", "Реакции", "Обзоры" };
        stream.TimerCheck = new ObscuredFloat[] { 1, 5, 10, 30 };
        stream.StreamPanelStart = Ui.Panel("StreamPanelStart", canvas, 1200, -2100);
        var start = stream.StreamPanelStart.transform;
        stream.TextStart = Ui.Texts("TextStart", start, 2);
        stream.TextStart[0].text = "Игры";
        stream.TextStart[1].text = "1 МИН.";
        // SnimatButton and TimerButton each take 0 and 1. OpenClose uses 2 and 1 here, 5 on the
        // running panel, 4 on the end panel and 0 on the main screen.
        for (int i = 0; i < 2; i++) Ui.Button(start, stream, "SnimatButton", i);
        for (int i = 0; i < 2; i++) Ui.Button(start, stream, "TimerButton", i);
        Ui.Button(start, stream, "OpenClose", 2);
        Ui.Button(start, stream, "OpenClose", 1);
        stream.StreamPanel = Ui.Panel("StreamPanel", canvas, active: false);
        stream.InfoImage = Ui.Image("StreamProgress", stream.StreamPanel.transform);
        stream.TextStream = Ui.Texts("TextStream", stream.StreamPanel.transform, 5);
        Ui.Button(stream.StreamPanel.transform, stream, "OpenClose", 5);
        stream.EndStreamPanel = Ui.Panel("EndStreamPanel", canvas, active: false);
        stream.TextEndStream = Ui.Texts("TextEndStream", stream.EndStreamPanel.transform, 4);
        Ui.Button(stream.EndStreamPanel.transform, stream, "OpenClose", 4);
        // Audience tiers by subscribers: viewers joining and leaving every 2 s, new subscribers, donations.
        int[] from = { 5000, 50000, 500000 };
        for (int i = 0; i < 3; i++)
        {
            // k = 2 gives Podpis 50000, PodpiskiMin 40 to PodpiskiMax 120, ОtpisMax 30, PodpisMax
            // 20, PodpisМin 2 and Donat {20, 100, 200, 1000, 2000}.
            int k = i + 1;
            var tier = new StreamPP { Podpis = from[i], PodpiskiMin = 20 * k, PodpiskiMax = 60 * k, ОtpisMin = 0, ОtpisMax = 15 * k, PodpisMax = 10 * k };
            tier.PodpisМin = k;
            tier.Donat = new ObscuredInt[] { 10 * k, 50 * k, 100 * k, 500 * k, 1000 * k };
            stream.PPS.Add(tier);
        }
    }
}
