/*
 * Runs a simulated video channel as a Unity component. Awake restores saved channel stats, and
 * Start rebuilds the production progress bar from a timer kept on the sibling Settings component.
 * Start also launches a loop that adds views, subscribers, likes and partner income every 60
 * seconds. CreateVideo charges the budget and starts a timed production. The UI repeatedly calls
 * StartTimerYoutube, which advances the bar and rolls for a successful upload once Settings' timer
 * reaches zero. Panels are shown by moving them to anchored position (0,0) and hidden by moving
 * them far off-screen, and all persistent state goes through SaveStringYou and LoadStringYou as
 * one comma-separated string.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Globalization;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.Purchasing;

public class YoutubeScript : MonoBehaviour 
{
    public MainScript MCameraObject;
    public YoutubeInfo YCameraObject;
    public ShopScript SCamera;

    public DirectScript DP;
    public DostScript DS;

    /// <summary>
    /// Panel slots used here: 0 stats, 1 partner programs, 2 video setup, 3 production progress, 4
    /// progress widget, 5 message popup, 6 advertising, 7 upload result, 8 random event.
    /// </summary>
    public GameObject[] PanelYoutubs;

    public ObscuredString NameChannel;

    /// <summary>
    /// Channel totals. CheckCreatVideo is 1 while a video is in production and 0 once an upload
    /// succeeds.
    /// </summary>
    [HideInInspector]
    public ObscuredLong Podpischiki, Prosmotri, Like, Dislike, AllVideo, PartnerkaMoney, CheckCreatVideo;

    /// <summary>
    /// Percentage bonuses that YouTubeCur applies on top of each minute's views and subscribers.
    /// For example, 10 means +10%.
    /// </summary>
    [HideInInspector]
    public ObscuredFloat DopProcPodpis, DopProcProsm;

    /// <summary>
    /// Extra production time that grows with player level: Lvl * 0.2, so level 15 adds 3 timer
    /// units.
    /// </summary>
    [HideInInspector]
    public ObscuredFloat LvlTime;

    [HideInInspector]
    public Text[] InfoYoutubePanel;

    public Text[] InfoVideo;

    public Text[] InfoSobitia;

    public Image InfoImage;

    /// <summary>
    /// Durations of the four production phases. StartTimerYoutube's labels show their order:
    /// shooting, selecting footage, editing, then uploading.
    /// </summary>
    public ObscuredFloat[] PlayVideo;

    /// <summary>
    /// Total production length: the four phases plus LvlTime.
    /// </summary>
    private ObscuredFloat AllTimeVideo;

    /// <summary>
    /// Share of the progress bar that one timer unit fills, 1 / AllTimeVideo.
    /// </summary>
    private ObscuredFloat RaschetTime;

    /// <summary>
    /// Growth tiers selected by video count. Each holds a VideoInt threshold and min/max ranges for
    /// views, subscriptions, unsubscriptions, likes and dislikes.
    /// </summary>
    public List<PPYoutube> PPY = new List<PPYoutube>();

    /// <summary>
    /// Index of the highest PPY tier the channel has reached, set by CheckV.
    /// </summary>
    [HideInInspector]
    public ObscuredInt CheckIntV;

    /// <summary>
    /// Tier drawn by ProverkaRandoma for the next growth roll. Only values from 0 to CheckIntV are
    /// possible.
    /// </summary>
    [HideInInspector]
    public ObscuredInt RandomCP;

    /// <summary>
    /// When this equals 10, a successful upload calls DP.NachislenieDeneg(1) instead of (0).
    /// LoadStringYou caps loaded values above 50 back to 10.
    /// </summary>
    [HideInInspector]
    public ObscuredInt DirectCheck;

    /// <summary>
    /// Setting this to 1 makes YouTubeCur leave its loop after the current tick.
    /// </summary>
    [HideInInspector]
    public ObscuredInt IntCheckOffTimer;

    /// <summary>
    /// 1 after the last upload roll succeeded, 0 after it failed. CreateVideo(3) reads it to choose
    /// between closing the result panel and retrying the upload.
    /// </summary>
    private int CheckLoadVideo;

    [HideInInspector]
    public Button[] partnerki;

    [HideInInspector]
    public Image[] PartnerIcon , KnopkiIcon;

    [HideInInspector]
    public Sprite[] NAPartnerka, KnopkiSprite;

    /// <summary>
    /// Loading must happen here, before Start, because Start computes durations from the restored
    /// PlayVideo values.
    /// </summary>
    void Awake()
    {
        if(ObscuredPrefs.GetString("YoutubeSave") != string.Empty)
        {
            LoadStringYou();
        }
    }

    /// <summary>
    /// Rebuilds the progress bar from the remaining time in Settings.TimerInt[1]. Example: phases
    /// of 10 each and level 5 give AllTimeVideo 41. With 20.5 units left, fill = (41 - 20.5) / 41 =
    /// 0.5.
    /// </summary>
    void Start()
    {
        LvlTime = MCameraObject.Lvl * 0.20f;

        AllTimeVideo = (PlayVideo[0] + PlayVideo[1] + PlayVideo[2] + PlayVideo[3] + LvlTime);

        RaschetTime = (1 / AllTimeVideo);

        InfoImage.fillAmount = ((AllTimeVideo) - (gameObject.GetComponent<Settings>().TimerInt[1])) * RaschetTime;

        // A fill of 0 or less means the remaining time is at least the full duration.
        // StartTimerYoutube then takes its in-progress branch, adding one step and setting the
        // stage label.
        if(InfoImage.fillAmount <= 0)
        {
            StartTimerYoutube();
        }
            
        StartCor();
    }

    /// <summary>
    /// Button handler for the video flow. 0 opens the progress or setup panel, 1 validates the
    /// chosen budget and equipment, 2 pays and starts production, and 3 closes the result panel or
    /// retries a failed upload.
    /// </summary>
    public void CreateVideo(int index)
    {
        if(index == 0)
        {
            // With a video already in production, the progress panel opens instead of the setup
            // panel. Button icons are upgraded at 100k, 1M, 10M and 50M subscribers.
            if(CheckCreatVideo == 1)
            {
                PanelYoutubs[3].GetComponent<RectTransform>().anchoredPosition = new Vector2(0f , 0f);

                if(Podpischiki >= 100000)
                {
                    KnopkiIcon[0].sprite = KnopkiSprite[0];
                }

                if(Podpischiki >= 1000000)
                {
                    KnopkiIcon[1].sprite = KnopkiSprite[1];
                }

                if(Podpischiki >= 10000000)
                {
                    KnopkiIcon[2].sprite = KnopkiSprite[2];
                }

                if(Podpischiki >= 50000000)
                {
                    KnopkiIcon[3].sprite = KnopkiSprite[3];
                }
            }
            else
            {
                PanelYoutubs[2].GetComponent<RectTransform>().anchoredPosition = new Vector2(0f , 0f);
                PanelYoutubs[4].SetActive(false);
            }
        }

        if(index == 1)
        {
            // Category 0 needs only enough money. Category 1 needs a console-type item when
            // IntSnimat is 1. IntTochnee 4 and 5 need IntShopItem[11] above 1 and above 2
            // respectively, so each option needs progressively more of that item.
            if(YCameraObject.IntCategoria == 0)
            {
                if(MCameraObject.Money >= YCameraObject.IntMoney)
                {
                    CreateVideo(2);
                }
                else
                {
                    PanelYoutubs[5].SetActive(true);
                    InfoVideo[2].text = "На вашем балансе недостаточно денег для такого бюджета";
                }
            }

            if(YCameraObject.IntCategoria == 1)
            {
                if(YCameraObject.IntSnimat != 1)
                {
                    if(MCameraObject.Money >= YCameraObject.IntMoney)
                    {
                        CreateVideo(2);
                    }
                    else
                    {
                        PanelYoutubs[5].SetActive(true);
                        InfoVideo[2].text = "На вашем балансе недостаточно денег для такого бюджета";
                    }
                }

                if(YCameraObject.IntSnimat == 1)
                {
                    if(SCamera.IntShopItem[11] > 0)
                    {
                        // This branch covers options 0–3, so the extra-equipment checks below
                        // handle options 4 and 5 on their own.
                        if(YCameraObject.IntTochnee != 4 && YCameraObject.IntTochnee != 5 && MCameraObject.Money >= YCameraObject.IntMoney)
                        {
                            CreateVideo(2);
                        }
                        else if(MCameraObject.Money < YCameraObject.IntMoney)
                        {
                            PanelYoutubs[5].SetActive(true);
                            InfoVideo[2].text = "На вашем балансе недостаточно денег для такого бюджета";
                        }

                        if(YCameraObject.IntTochnee == 4)
                        {
                            if(SCamera.IntShopItem[11] > 1 && MCameraObject.Money >= YCameraObject.IntMoney)
                            {
                                CreateVideo(2);
                            }
                            else if(MCameraObject.Money < YCameraObject.IntMoney)
                            {
                                PanelYoutubs[5].SetActive(true);
                                InfoVideo[2].text = "На вашем балансе недостаточно денег для такого бюджета";
                            }
                            else
                            {
                                PanelYoutubs[5].SetActive(true);
                                InfoVideo[2].text = "К сожалению, у вас не куплены VR ОЧКИ, чтобы снимать это";
                            }
                        }
                        if(YCameraObject.IntTochnee == 5 && MCameraObject.Money >= YCameraObject.IntMoney)
                        {
                            if(SCamera.IntShopItem[11] > 2)
                            {
                                CreateVideo(2);
                            }
                            else if(MCameraObject.Money < YCameraObject.IntMoney)
                            {
                                PanelYoutubs[5].SetActive(true);
                                InfoVideo[2].text = "К сожалению, у вас не куплена консоль, чтобы снимать это";
                            }
                            else
                            {
                                PanelYoutubs[5].SetActive(true);
                                InfoVideo[2].text = "К сожалению, у вас не куплен игровой руль, чтобы снимать это";
                            }
                        }
                    }
                    else
                    {
                        PanelYoutubs[5].SetActive(true);
                        InfoVideo[2].text = "К сожалению, у вас не куплена консоль, чтобы снимать это";
                    }
                }
            }
        }

        // Starts a full production: money is deducted, and the Settings timer is set to the whole
        // duration and started. Setting CheckCreatVideo to 1 makes a later CreateVideo(0) reopen
        // the progress panel.
        if(index == 2)
        {
            MCameraObject.Money -= YCameraObject.IntMoney;
            MCameraObject.MenuIntText[0].text = "" + MCameraObject.Money + " Руб.";

            // Recomputed because the level may have changed since Start, so the new video's length
            // reflects the current level.
            LvlTime = MCameraObject.Lvl * 0.20f;

            AllTimeVideo = (PlayVideo[0] + PlayVideo[1] + PlayVideo[2] + PlayVideo[3] + LvlTime);

            gameObject.GetComponent<Settings>().TimerInt[1] = AllTimeVideo;
            gameObject.GetComponent<Settings>().StartAllCorutines(1);

            RaschetTime = (1 / AllTimeVideo);

            // Starts from zero because the whole duration is still ahead.
            InfoImage.fillAmount = 0f;

            PanelYoutubs[2].GetComponent<RectTransform>().anchoredPosition = new Vector2(0f , -4200f);
            PanelYoutubs[3].GetComponent<RectTransform>().anchoredPosition = new Vector2(0f , 0f);

            if(Podpischiki >= 100000)
            {
                KnopkiIcon[0].sprite = KnopkiSprite[0];
            }

            if(Podpischiki >= 1000000)
            {
                KnopkiIcon[1].sprite = KnopkiSprite[1];
            }

            if(Podpischiki >= 10000000)
            {
                KnopkiIcon[2].sprite = KnopkiSprite[2];
            }

            if(Podpischiki >= 50000000)
            {
                KnopkiIcon[3].sprite = KnopkiSprite[3];
            }

            InfoVideo[0].text = "" + (InfoImage.fillAmount * 100).ToString("f2") + "%";
            InfoVideo[1].text = "Снимаем видео";

            PanelYoutubs[4].SetActive(true);

            CheckCreatVideo = 1;
        }

        // Retries only the upload phase after a failed upload, charging the budget again. The
        // timer gets just PlayVideo[3], and the bar is preset past the first three phases.
        // Example: 10,10,10,10 with LvlTime 1 gives a fill of 30 / 41 ≈ 0.73.
        if(index == 3)
        {
            // After a successful upload this button only dismisses the result panel.
            if(CheckLoadVideo == 1)
            {
                PanelYoutubs[7].SetActive(false);
            }
            else if(MCameraObject.Money < YCameraObject.IntMoney)
            {
                PanelYoutubs[5].SetActive(true);
                InfoVideo[2].text = "На вашем балансе недостаточно денег для такого бюджета";
            }
            else
            {
                PanelYoutubs[7].SetActive(false);

                MCameraObject.Money -= YCameraObject.IntMoney;
                MCameraObject.MenuIntText[0].text = "" + MCameraObject.Money + " Руб.";

                LvlTime = MCameraObject.Lvl * 0.20f;

                AllTimeVideo = (PlayVideo[0] + PlayVideo[1] + PlayVideo[2] + PlayVideo[3] + LvlTime);

                gameObject.GetComponent<Settings>().TimerInt[1] = PlayVideo[3];
                gameObject.GetComponent<Settings>().StartAllCorutines(1);

                RaschetTime = (1 / AllTimeVideo);

                InfoImage.fillAmount = RaschetTime * (PlayVideo[0] + PlayVideo[1] + PlayVideo[2]);

                PanelYoutubs[2].GetComponent<RectTransform>().anchoredPosition = new Vector2(0f , -4200f);
                PanelYoutubs[3].GetComponent<RectTransform>().anchoredPosition = new Vector2(0f , 0f);

                if(Podpischiki >= 100000)
                {
                    KnopkiIcon[0].sprite = KnopkiSprite[0];
                }

                if(Podpischiki >= 1000000)
                {
                    KnopkiIcon[1].sprite = KnopkiSprite[1];
                }

                if(Podpischiki >= 10000000)
                {
                    KnopkiIcon[2].sprite = KnopkiSprite[2];
                }

                if(Podpischiki >= 50000000)
                {
                    KnopkiIcon[3].sprite = KnopkiSprite[3];
                }

                InfoVideo[0].text = "" + (InfoImage.fillAmount * 100).ToString("f2") + "%";
                InfoVideo[1].text = "Заливаем на канал";

                PanelYoutubs[4].SetActive(true);

                CheckCreatVideo = 1;
            }
        }
    }

    /// <summary>
    /// When Settings' timer has reached zero, rolls the upload outcome. Otherwise it advances the
    /// bar by one timer unit and picks a stage label from the remaining time.
    /// </summary>
    public void StartTimerYoutube()
    {
        if(gameObject.GetComponent<Settings>().TimerInt[1] <= 0)
        {
            float RandomCheck = UnityEngine.Random.Range(0f , 100f);

            float Udacha = MCameraObject.Skills[3] * 0.03f;

            // Success needs a roll in [0,100) above 10 minus luck. With Skills[3] = 100, luck is
            // 3, the threshold is 7 and success is about 93%.
            if(RandomCheck > (10 - Udacha))
            {
                // A success publishes the video: the count rises, production ends, the reward goes
                // through DP, and XP is granted before CheckXP runs.
                AllVideo += 1;

                CheckCreatVideo = 0;

                PanelYoutubs[3].GetComponent<RectTransform>().anchoredPosition = new Vector2(0f , -6300f);

                PanelYoutubs[7].SetActive(true);

                InfoVideo[3].text = "Видео успешно загружено на канал и скоро начнет набирать просмотры";
                InfoVideo[4].text = "Закрыть";

                if(DirectCheck != 10)
                {
                    DP.NachislenieDeneg(0);
                }
                else
                {
                    DP.NachislenieDeneg(1);
                }

                // XP is 25 plus DopXP, multiplied by 1.5 and truncated when the stored DonatCheck
                // value matches this marker.
                if(ObscuredPrefs.GetString("DonatCheck") == "WEDushiiRak")
                {
                    MCameraObject.MinXP += (int)((25 + (float)MCameraObject.DopXP) * 1.5f);
                }
                else
                {
                    MCameraObject.MinXP += 25 + (int)MCameraObject.DopXP;
                }

                MCameraObject.CheckXP();

                CheckLoadVideo = 1;
            }
            else
            {
                PanelYoutubs[7].SetActive(true);

                InfoVideo[3].text = "Во время загрузки видео на канал, интернет внезапно отключился";
                InfoVideo[4].text = "Попробовать заного";

                // On failure CheckCreatVideo stays 1 and CheckLoadVideo is 0, so CreateVideo(3)
                // retries the upload phase.
                CheckLoadVideo = 0;
            }
        }
        else
        {   
            InfoImage.fillAmount += RaschetTime;
            InfoVideo[0].text = "" + (InfoImage.fillAmount * 100).ToString("f2") + "%";

            if(gameObject.GetComponent<Settings>().TimerInt[1] > 0)
            {
                InfoVideo[1].text = "Снимаем видео";
            }
            // Each later stage overrides the earlier label once the remaining time drops below the
            // phases still ahead plus a shrinking share of LvlTime. Example: phases of 10 and
            // LvlTime 1 switch the label at 30.75, 20.5 and 10.25 units left.
            if(gameObject.GetComponent<Settings>().TimerInt[1] < ((PlayVideo[1] + PlayVideo[2] + PlayVideo[3]) + (LvlTime / 100f * 75f)))
            {
                InfoVideo[1].text = "Отбираем материал";
            }
            if(gameObject.GetComponent<Settings>().TimerInt[1] < ((PlayVideo[2] + PlayVideo[3]) + (LvlTime / 100f * 50f)))
            {
                InfoVideo[1].text = "Монтируем видео";
            }
            if(gameObject.GetComponent<Settings>().TimerInt[1] < ((PlayVideo[3]) + (LvlTime / 100f * 25f)))
            {
                InfoVideo[1].text = "Заливаем на канал";
            }
        }
    }

    /// <summary>
    /// Paid advertising: 0 opens the panel, 1 closes it, and 2–4 are purchase tiers. Every purchase
    /// is refused once the channel reaches 250,000 subscribers.
    /// </summary>
    public void ReklamaChannel(int index)
    {
        if(index == 0)
        {
            // The panel opens only below 250,000 subscribers; otherwise the popup explains that no
            // advertising is needed.
            if(Podpischiki < 250000)
            {
                PanelYoutubs[6].GetComponent<RectTransform>().anchoredPosition = new Vector2(0f , 0f);
            }
            else
            {
                PanelYoutubs[5].SetActive(true);

                InfoVideo[2].text = "Ваш канал уже довольно популярен и не требует рекламы";
            }
        }

        if(index == 1)
        {
            PanelYoutubs[6].GetComponent<RectTransform>().anchoredPosition = new Vector2(0f , -8400f);
        }

        if(index == 2)
        {
            // Costs 500 and adds 10–99 subscribers, since the upper bound of the integer
            // Random.Range is exclusive.
            if(MCameraObject.Money >= 500 && Podpischiki < 250000)
            {
                int AddP = 0;

                MCameraObject.Money -= 500;

                AddP = UnityEngine.Random.Range(10 , 100);

                Podpischiki += AddP;

                PanelYoutubs[5].SetActive(true);

                InfoVideo[2].text = "На ваш канал подписалось " + AddP + " чел.";

                InfoYoutubePanel[1].text = Podpischiki.ToString();
            }
            else if(Podpischiki >= 250000)
            {
                PanelYoutubs[5].SetActive(true);

                InfoVideo[2].text = "Ваш канал уже довольно популярен и не требует рекламы";
            }
            else
            {
                PanelYoutubs[5].SetActive(true);

                InfoVideo[2].text = "Вам не хватает денег, чтобы заказать этот пиар";
            }
        }

        if(index == 3)
        {
            // Costs 2750 and adds 150–499 subscribers.
            if(MCameraObject.Money >= 2750 && Podpischiki < 250000)
            {
                int AddP = 0;

                MCameraObject.Money -= 2750;

                AddP = UnityEngine.Random.Range(150 , 500);

                Podpischiki += AddP;

                PanelYoutubs[5].SetActive(true);

                InfoVideo[2].text = "На ваш канал подписалось " + AddP + " чел.";

                InfoYoutubePanel[1].text = Podpischiki.ToString();
            }
            else if(Podpischiki >= 250000)
            {
                PanelYoutubs[5].SetActive(true);

                InfoVideo[2].text = "Ваш канал уже довольно популярен и не требует рекламы";
            }
            else
            {
                PanelYoutubs[5].SetActive(true);

                InfoVideo[2].text = "Вам не хватает денег, чтобы заказать этот пиар";
            }
        }

        if(index == 4)
        {
            // Costs 10000 and adds 750–2499 subscribers.
            if(MCameraObject.Money >= 10000 && Podpischiki < 250000)
            {
                int AddP = 0;

                MCameraObject.Money -= 10000;

                AddP = UnityEngine.Random.Range(750 , 2500);

                Podpischiki += AddP;

                PanelYoutubs[5].SetActive(true);

                InfoVideo[2].text = "На ваш канал подписалось " + AddP + " чел.";

                InfoYoutubePanel[1].text = Podpischiki.ToString();
            }
            else if(Podpischiki >= 250000)
            {
                PanelYoutubs[5].SetActive(true);

                InfoVideo[2].text = "Ваш канал уже довольно популярен и не требует рекламы";
            }
            else
            {
                PanelYoutubs[5].SetActive(true);

                InfoVideo[2].text = "Вам не хватает денег, чтобы заказать этот пиар";
            }
        }
    }

    /// <summary>
    /// Panel navigation: 0 shows the stats panel, 1 hides it, 2 refreshes and shows partner
    /// programs, 3 hides that panel, and 4 and 5 hide the setup and progress panels.
    /// </summary>
    public void OpenYoutubePartners(int index)
    {
        if(index == 0)
        {
            InfoYoutubePanel[6].text = NameChannel;

            InfoYoutubePanel[0].text = "" + DopProcPodpis.ToString("f2");
            InfoYoutubePanel[1].text = Podpischiki.ToString();
            InfoYoutubePanel[2].text = Like.ToString();

            InfoYoutubePanel[3].text = "" + DopProcProsm.ToString("f2");
            InfoYoutubePanel[4].text = Prosmotri.ToString();        
            InfoYoutubePanel[5].text = Dislike.ToString();  

            PanelYoutubs[0].GetComponent<RectTransform>().anchoredPosition = new Vector2(0f , 0f);
        }

        if(index == 1)
        {
            PanelYoutubs[0].GetComponent<RectTransform>().anchoredPosition = new Vector2(-1200f , 0f);
        }

        // PartnerkaMoney doubles as the active program marker (25, 75 or 150). A program unlocked
        // by subscribers is shown as connected if it is the active one, or disabled if a higher
        // one is active.
        if(index == 2)
        {
            if(Podpischiki >= 1000)
            {
                PartnerIcon[0].sprite = NAPartnerka[1];
            
                if(PartnerkaMoney == 25)
                {
                    partnerki[0].interactable = false;
                    partnerki[0].GetComponentInChildren<Text>().text = "ПОДКЛЮЧЕНА";
                }

                if(PartnerkaMoney > 25)
                {
                     partnerki[0].interactable = false;
                    partnerki[0].GetComponentInChildren<Text>().text = "ОТКЛЮЧЕНА";
                }
            }

            if(Podpischiki >= 50000)
            {
                PartnerIcon[1].sprite = NAPartnerka[1];

                if(PartnerkaMoney == 75)
                {
                    partnerki[1].interactable = false;
                    partnerki[1].GetComponentInChildren<Text>().text = "ПОДКЛЮЧЕНА";
                }

                if(PartnerkaMoney > 75)
                {
                     partnerki[1].interactable = false;
                    partnerki[1].GetComponentInChildren<Text>().text = "ОТКЛЮЧЕНА";
                }
            }

            if(Podpischiki >= 500000)
            {
                PartnerIcon[2].sprite = NAPartnerka[1];

                if(PartnerkaMoney == 150)
                {
                    partnerki[2].interactable = false;
                    partnerki[2].GetComponentInChildren<Text>().text = "ПОДКЛЮЧЕНА";
                }
            }

            PanelYoutubs[1].GetComponent<RectTransform>().anchoredPosition = new Vector2(0f , 0f);
        }

        if(index == 3)
        {
            PanelYoutubs[1].GetComponent<RectTransform>().anchoredPosition = new Vector2(0f , -2100f);
        }

        if(index == 4)
        {
            PanelYoutubs[2].GetComponent<RectTransform>().anchoredPosition = new Vector2(0f , -4200f);
        }

        if(index == 5)
        {
            PanelYoutubs[3].GetComponent<RectTransform>().anchoredPosition = new Vector2(0f , -6300f);
        }
    }

    /// <summary>
    /// Connects a partner program if the subscriber threshold is met: 1,000, 50,000 or 500,000.
    /// Each program replaces the lower ones, whose buttons are locked and relabelled as
    /// disconnected.
    /// </summary>
    public void PodklPartner(int index)
    {
        if(index == 0)
        {
            if(Podpischiki >= 1000)
            {
                // The rate is income per 1,000 views, applied in YouTubeCur.
                PartnerkaMoney = 25;

                partnerki[0].interactable = false;

                partnerki[0].GetComponentInChildren<Text>().text = "ПОДКЛЮЧЕНА";
            }
            else
            {
                PanelYoutubs[5].SetActive(true);

                InfoVideo[2].text = "На вашем канале недостаточно подписчиков для это партнерки";
            }
        }

        if(index == 1)
        {
            if(Podpischiki >= 50000)
            {
                PartnerkaMoney = 75;

                partnerki[0].interactable = false;
                partnerki[1].interactable = false;

                partnerki[1].GetComponentInChildren<Text>().text = "ПОДКЛЮЧЕНА";

                partnerki[0].GetComponentInChildren<Text>().text = "ОТКЛЮЧЕНА";
            }
            else
            {
                PanelYoutubs[5].SetActive(true);

                InfoVideo[2].text = "На вашем канале недостаточно подписчиков для это партнерки";
            }
        }

        if(index == 2)
        {
            if(Podpischiki >= 500000)
            {
                PartnerkaMoney = 150;

                partnerki[0].interactable = false;
                partnerki[1].interactable = false;
                partnerki[2].interactable = false;

                partnerki[2].GetComponentInChildren<Text>().text = "ПОДКЛЮЧЕНА";

                partnerki[1].GetComponentInChildren<Text>().text = "ОТКЛЮЧЕНА";
                partnerki[0].GetComponentInChildren<Text>().text = "ОТКЛЮЧЕНА";
            }
            else
            {
                PanelYoutubs[5].SetActive(true);

                InfoVideo[2].text = "На вашем канале недостаточно подписчиков для это партнерки";
            }
        }
    }

    string SaveOneStringYou;

    /// <summary>
    /// Writes 15 comma-separated fields in a fixed order that LoadStringYou reads by position. No
    /// field, the channel name included, may contain a comma. Floats use the invariant culture so
    /// their decimal point is never a comma.
    /// </summary>
    public void SaveStringYou()
    {
        SaveOneStringYou = "";

        SaveOneStringYou += NameChannel + "," + Podpischiki + "," + Prosmotri + "," + Like + "," + Dislike + "," + AllVideo + "," + PartnerkaMoney + "," + CheckCreatVideo + "," + DopProcPodpis.ToString(CultureInfo.InvariantCulture) + "," + DopProcProsm.ToString(CultureInfo.InvariantCulture) + "," + PlayVideo[0].ToString(CultureInfo.InvariantCulture) + "," + PlayVideo[1].ToString(CultureInfo.InvariantCulture) + "," + PlayVideo[2].ToString(CultureInfo.InvariantCulture) + "," + PlayVideo[3].ToString(CultureInfo.InvariantCulture) + "," + DirectCheck;

        ObscuredPrefs.SetString("YoutubeSave" , SaveOneStringYou);
    }

    string[] LoadYou;

    /// <summary>
    /// Parses the fields in the order SaveStringYou wrote them. A string with only 14 fields leaves
    /// DirectCheck at its current value.
    /// </summary>
    public void LoadStringYou()
    {
        SaveOneStringYou = ObscuredPrefs.GetString("YoutubeSave");

        LoadYou = SaveOneStringYou.Split(',');

        NameChannel = LoadYou[0];

        Podpischiki = long.Parse(LoadYou[1]);
        Prosmotri = long.Parse(LoadYou[2]);
        Like = long.Parse(LoadYou[3]);
        Dislike = long.Parse(LoadYou[4]);
        AllVideo = long.Parse(LoadYou[5]);

        PartnerkaMoney = int.Parse(LoadYou[6]);

        CheckCreatVideo = int.Parse(LoadYou[7]);

        DopProcPodpis = float.Parse(LoadYou[8], CultureInfo.InvariantCulture);
        DopProcProsm = float.Parse(LoadYou[9], CultureInfo.InvariantCulture);

        PlayVideo[0] = float.Parse(LoadYou[10], CultureInfo.InvariantCulture);
        PlayVideo[1] = float.Parse(LoadYou[11], CultureInfo.InvariantCulture);
        PlayVideo[2] = float.Parse(LoadYou[12], CultureInfo.InvariantCulture);
        PlayVideo[3] = float.Parse(LoadYou[13], CultureInfo.InvariantCulture);

        if(LoadYou.Length > 14)
        {
            if(int.Parse(LoadYou[14]) > 50)
            {
                LoadYou[14] = "10";
            }
            DirectCheck = int.Parse(LoadYou[14]);
        }
    }

    public Text TTTT;

    /// <summary>
    /// Sets CheckIntV to the first tier whose VideoInt exceeds AllVideo. Example: thresholds 5 and
    /// 20 with 7 videos give tier 1. Above 199 videos with no tier above that count, the loop ends
    /// on the last index. If no tier exceeds AllVideo and the count is 199 or fewer, CheckIntV
    /// keeps its previous value.
    /// </summary>
    public void CheckV()
    {
        for(int i = 0 ; i != PPY.Count ; i++)
        {
            if(AllVideo < PPY[i].VideoInt)
            {
                CheckIntV = i;
                break;
            }
            else if(AllVideo > 199)
            {
                CheckIntV = i;
            }
        }
    }

    /// <summary>
    /// Draws a tier for one growth roll. The first draw is uniform over 0..CheckIntV-1 and is kept
    /// only for CheckIntV above 7. Tiers 1–7 replace it with weighted tables over 0..CheckIntV, and
    /// tier 0 always gives 0.
    /// </summary>
    void ProverkaRandoma()
    {
        RandomCP = UnityEngine.Random.Range(0 , CheckIntV);

        // Weights for this tier: 0 10%, 1 10%, 2 20%, 3 10%, 4 15%, 5 15%, 6 15%, 7 5%.
        if(CheckIntV == 7)
        {
            int CheckRandom = UnityEngine.Random.Range(0 , 100);

            if(CheckRandom >= 90) { RandomCP = 0; }
            if(CheckRandom < 90 && CheckRandom >= 80) { RandomCP = 1; }
            if(CheckRandom < 80 && CheckRandom >= 60) { RandomCP = 2; }
            if(CheckRandom < 60 && CheckRandom >= 50) { RandomCP = 3; }
            if(CheckRandom < 50 && CheckRandom >= 35) { RandomCP = 4; }
            if(CheckRandom < 35 && CheckRandom >= 20) { RandomCP = 5; }
            if(CheckRandom < 20 && CheckRandom >= 5) { RandomCP = 6; }
            if(CheckRandom < 5) { RandomCP = 7; }
        }
        // Weights: 15% for each of 0–5, and 10% for 6.
        if(CheckIntV == 6)
        {
            int CheckRandom = UnityEngine.Random.Range(0 , 100);

            if(CheckRandom >= 85) { RandomCP = 0; }
            if(CheckRandom < 85 && CheckRandom >= 70) { RandomCP = 1; }
            if(CheckRandom < 70 && CheckRandom >= 55) { RandomCP = 2; }
            if(CheckRandom < 55 && CheckRandom >= 40) { RandomCP = 3; }
            if(CheckRandom < 40 && CheckRandom >= 25) { RandomCP = 4; }
            if(CheckRandom < 25 && CheckRandom >= 10) { RandomCP = 5; }
            if(CheckRandom < 10) { RandomCP = 6; }
        } 
        // Weights: 0 20%, 1 15%, 2 15%, 3 15%, 4 20%, 5 15%.
        if(CheckIntV == 5)
        {
            int CheckRandom = UnityEngine.Random.Range(0 , 100);

            if(CheckRandom >= 80) { RandomCP = 0; }
            if(CheckRandom < 80 && CheckRandom >= 65) { RandomCP = 1; }
            if(CheckRandom < 65 && CheckRandom >= 50) { RandomCP = 2; }
            if(CheckRandom < 50 && CheckRandom >= 35) { RandomCP = 3; }
            if(CheckRandom < 35 && CheckRandom >= 15) { RandomCP = 4; }
            if(CheckRandom < 15) { RandomCP = 5; }
        }   
        // Five equal bands of 20% for tiers 0–4.
        if(CheckIntV == 4)
        {
            int CheckRandom = UnityEngine.Random.Range(0 , 100);

            if(CheckRandom >= 80) { RandomCP = 0; }
            if(CheckRandom < 80 && CheckRandom >= 60) { RandomCP = 1; }
            if(CheckRandom < 60 && CheckRandom >= 40) { RandomCP = 2; }
            if(CheckRandom < 40 && CheckRandom >= 20) { RandomCP = 3; }
            if(CheckRandom < 20) { RandomCP = 4; }
        }   
        // Four equal bands of 25% for tiers 0–3.
        if(CheckIntV == 3)
        {
            int CheckRandom = UnityEngine.Random.Range(0 , 100);

            if(CheckRandom >= 75) { RandomCP = 0; }
            if(CheckRandom < 75 && CheckRandom >= 50) { RandomCP = 1; }
            if(CheckRandom < 50 && CheckRandom >= 25) { RandomCP = 2; }
            if(CheckRandom < 25) { RandomCP = 3; }
        }
        // Weights: 0 30%, 1 35%, 2 35%.
        if(CheckIntV == 2)
        {
            int CheckRandom = UnityEngine.Random.Range(0 , 100);

            if(CheckRandom >= 70) { RandomCP = 0; }
            if(CheckRandom < 70 && CheckRandom >= 35) { RandomCP = 1; }
            if(CheckRandom < 35) { RandomCP = 2; }
        } 
        if(CheckIntV == 1)
        {
            int CheckRandom = UnityEngine.Random.Range(0 , 100);

            if(CheckRandom >= 50) { RandomCP = 0; }
            if(CheckRandom < 50) { RandomCP = 1; }
        }            
        if(CheckIntV == 0)
        {
            RandomCP = 0;
        }  
    }

    /// <summary>
    /// Starts the growth loop; Start calls this once.
    /// </summary>
    public void StartCor()
    {
        StartCoroutine(YouTubeCur());
    }

    /// <summary>
    /// Random event: the odds of gaining subscribers are above 50% by the player's luck plus
    /// DopUdacha. Either branch sums 10–19 draws from the chosen tier. A loss subtracts
    /// unsubscriptions, but views are still added.
    /// </summary>
    public void RandomPodpisOtpis()
    {
        float CheckRandom = UnityEngine.Random.Range(0f , 100f);

        float Udacha = MCameraObject.Skills[3] * 0.03f;

        ProverkaRandoma();

        if(CheckRandom > (50 - (Udacha + MCameraObject.DopUdacha)))
        {
            PanelYoutubs[8].SetActive(true);

            InfoSobitia[0].text = "ОДНО ИЗ ВАШИХ ВИДЕО ВНЕЗАПНО СТАЛО ПОПУЛЯРНЫМ, ПОЭТОМУ У ВАС ПОЯВИЛИСЬ НОВЫЕ ПОДПИСЧИКИ";
            InfoSobitia[1].text = "Подписалось";

            int PP = 0 , PD = 0;

            for(int i = 0 , all = UnityEngine.Random.Range(10, 20) ; i != all ; i++)
            {
                PP += UnityEngine.Random.Range(PPY[RandomCP].ProsmotriMin , PPY[RandomCP].ProsmotriMax); 
                PD += UnityEngine.Random.Range(PPY[RandomCP].PodpiskiMin , PPY[RandomCP].PodpiskiMax); 
            }

            Podpischiki += PD;
            Prosmotri += PP;

            InfoYoutubePanel[1].text = Podpischiki.ToString();
            InfoYoutubePanel[4].text = Prosmotri.ToString();

            InfoSobitia[2].text = PD.ToString();
        }
        else
        {
            PanelYoutubs[8].SetActive(true);

            InfoSobitia[0].text = "ОДНО ИЗ ВАШИХ ВИДЕО НЕ ОЧЕНЬ ПОНРАВИЛОСЬ ПОДПИСЧИКАМ, ПОЭТОМУ ОТ ВАС ОТПИСАЛОСЬ НЕБОЛЬШОЕ КОЛ-ВО ЛЮДЕЙ";
            InfoSobitia[1].text = "Отписалось";

            int PP = 0 , PD = 0;

            for(int i = 0 , all = UnityEngine.Random.Range(10, 20) ; i != all ; i++)
            {
                PP += UnityEngine.Random.Range(PPY[RandomCP].ProsmotriMin , PPY[RandomCP].ProsmotriMax); 
                PD += UnityEngine.Random.Range(PPY[RandomCP].ОtpisMin , PPY[RandomCP].ОtpisMax); 
            }

            Podpischiki -= PD;
            Prosmotri += PP;

            InfoYoutubePanel[1].text = Podpischiki.ToString();
            InfoYoutubePanel[4].text = Prosmotri.ToString();

            InfoSobitia[2].text = PD.ToString();
        }
    }

    /// <summary>
    /// Once a minute, each published video adds randomly drawn growth from a tier picked per video.
    /// Totals are then boosted, partner income is paid, and achievements are checked.
    /// </summary>
    IEnumerator YouTubeCur()
    {
        while(true)
        {
            yield return new WaitForSeconds(60f);

            CheckV();

            float RandomCheck = UnityEngine.Random.Range(0f , 100f);

            float Udacha = MCameraObject.Skills[3] * 0.03f;

            if(AllVideo > 0)
            {
                int P = 0 , Podp = 0 , Otp = 0 , L = 0 , dL = 0 , AddPDI = 0; 

                for(int i = 0 ; i != AllVideo ; i++)
                {
                    ProverkaRandoma();

                    P += UnityEngine.Random.Range(PPY[RandomCP].ProsmotriMin , PPY[RandomCP].ProsmotriMax);
                    Podp += UnityEngine.Random.Range(PPY[RandomCP].PodpiskiMin , PPY[RandomCP].PodpiskiMax);

                    float CheckPodp = UnityEngine.Random.Range(0f , 100f);

                    if(CheckPodp < 3.5f + (Udacha + MCameraObject.DopUdacha))
                    {
                        // P here is the running total for all videos so far, and P / 100 is
                        // integer division, so the bonus is about 0.75–1.5% of those views.
                        Podp += (int)(P / 100 * UnityEngine.Random.Range(0.75f , 1.5f));
                    }

                    Otp += UnityEngine.Random.Range(PPY[RandomCP].ОtpisMin , PPY[RandomCP].ОtpisMax);

                    float CheckOtp = UnityEngine.Random.Range(0f , 100f);

                    // Luck shrinks this chance, while the matching subscription bonus grows with
                    // it.
                    if(CheckOtp < 3.5f - (Udacha + MCameraObject.DopUdacha))
                    {
                        Otp += (int)(P / 100 * UnityEngine.Random.Range(0.25f , 0.5f));
                    }

                    L += UnityEngine.Random.Range(PPY[RandomCP].LikeMin , PPY[RandomCP].LikeMax);
                    dL += UnityEngine.Random.Range(PPY[RandomCP].DisLikeMin , PPY[RandomCP].DisLikeMax);
                }

                float CheckGipet = UnityEngine.Random.Range(0f , 100f);

                // Rare hype event: adds views worth roughly 0.75–1.5% of the current subscriber
                // count.
                if(CheckGipet < 3.5f + (Udacha + MCameraObject.DopUdacha))
                {
                    P += (int)(Podpischiki / 100 * UnityEngine.Random.Range(0.75f , 1.5f));
                }

                P += (int)(P / 100f * DopProcProsm);
                Podp += (int)(Podp / 100f * DopProcPodpis);

                // Integer division truncates to whole thousands. Example: 12,345 views at rate 75
                // pay 12 * 75 = 900. No partner program means a rate of 0.
                AddPDI = (int)(P / 1000 * PartnerkaMoney);

                // Softens a net loss. Example: 100 gained and 150 lost becomes 100 lost, for a net
                // of 0.
                if(Otp > Podp)
                {
                    Otp = (int)(Otp / 1.5f);
                }

                Podpischiki += Podp - Otp;
                Like += L;
                Prosmotri += P;
                Dislike += dL;

                MCameraObject.Money += AddPDI;

                InfoYoutubePanel[1].text = Podpischiki.ToString();
                InfoYoutubePanel[2].text = Like.ToString();
                InfoYoutubePanel[4].text = Prosmotri.ToString();
                InfoYoutubePanel[5].text = Dislike.ToString();
            }

            // The random event can fire only on channels with at least 1,000 subscribers, at 5%
            // plus luck.
            if(RandomCheck < (5 + (Udacha + MCameraObject.DopUdacha)) && Podpischiki >= 1000)
            {
                RandomPodpisOtpis();
            }

            DS.CheckDostijenia();

            // Checked at the end of each tick, so one last update always runs after the flag is
            // set.
            if(IntCheckOffTimer == 1)
            {
                StopCoroutine(YouTubeCur());
                break;
            }
        }
    }
}
