/*
 * Defines a set of inspector-editable item records and a MonoBehaviour that runs a timed stream
 * simulation for a channel held by YOU. Each record has a name, an icon, an ID, a bonus, bonus
 * text and a price, with numbers held in anti-cheat obscured types. OpenClose dispatches UI
 * actions by index. Starting a stream converts the chosen TimerCheck entry to seconds and launches
 * StreamCur, which every two seconds calls RandomStreamCheck to update viewers, subscribers,
 * donations and money, then ends the stream through OpenClose(3). Ending sets a cooldown counted
 * down by TimerStreamOff and stored in ObscuredPrefs, so Start can resume it after a reload.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Item record edited in the inspector; the classes below share this layout, except Monitor,
/// Noutbuki and ProcheeGadjet, which carry an ObscuredInt BonusInt in place of BonusFloat.
/// </summary>
[System.Serializable]
public class Internet
{
    [Space]
    [Tooltip("Название предмета")]
    public string NameGame;
    [Tooltip("Иконка")]
    public Sprite Icon;
    [Space]
    [Tooltip("ID")]
    public ObscuredInt ID;
    [Space]
    [Tooltip("ID")]
    public ObscuredFloat BonusFloat;
    [Space]
    [Tooltip("Bonus Текст")]
    public string BonusT;
    [Space]
    [Tooltip("Цена")]
    public ObscuredInt Price;
}

[System.Serializable]
public class Camers
{
    [Space]
    [Tooltip("Название предмета")]
    public string NameGame;
    [Tooltip("Иконка")]
    public Sprite Icon;
    [Space]
    [Tooltip("ID")]
    public ObscuredInt ID;
    [Space]
    [Tooltip("ID")]
    public ObscuredFloat BonusFloat;
    [Space]
    [Tooltip("Bonus Текст")]
    public string BonusT;
    [Space]
    [Tooltip("Цена")]
    public ObscuredInt Price;
}

[System.Serializable]
public class EkshnCamers
{
    [Space]
    [Tooltip("Название предмета")]
    public string NameGame;
    [Tooltip("Иконка")]
    public Sprite Icon;
    [Space]
    [Tooltip("ID")]
    public ObscuredInt ID;
    [Space]
    [Tooltip("ID")]
    public ObscuredFloat BonusFloat;
    [Space]
    [Tooltip("Bonus Текст")]
    public string BonusT;
    [Space]
    [Tooltip("Цена")]
    public ObscuredInt Price;
}

[System.Serializable]
public class WebCamers
{
    [Space]
    [Tooltip("Название предмета")]
    public string NameGame;
    [Tooltip("Иконка")]
    public Sprite Icon;
    [Space]
    [Tooltip("ID")]
    public ObscuredInt ID;
    [Space]
    [Tooltip("ID")]
    public ObscuredFloat BonusFloat;
    [Space]
    [Tooltip("Bonus Текст")]
    public string BonusT;
    [Space]
    [Tooltip("Цена")]
    public ObscuredInt Price;
}

[System.Serializable]
public class CamProchee
{
    [Space]
    [Tooltip("Название предмета")]
    public string NameGame;
    [Tooltip("Иконка")]
    public Sprite Icon;
    [Space]
    [Tooltip("ID")]
    public ObscuredInt ID;
    [Space]
    [Tooltip("ID")]
    public ObscuredFloat BonusFloat;
    [Space]
    [Tooltip("Bonus Текст")]
    public string BonusT;
    [Space]
    [Tooltip("Цена")]
    public ObscuredInt Price;
}

[System.Serializable]
public class Computer
{
    [Space]
    [Tooltip("Название предмета")]
    public string NameGame;
    [Tooltip("Иконка")]
    public Sprite Icon;
    [Space]
    [Tooltip("ID")]
    public ObscuredInt ID;
    [Space]
    [Tooltip("ID")]
    public ObscuredFloat BonusFloat;
    [Space]
    [Tooltip("Bonus Текст")]
    public string BonusT;
    [Space]
    [Tooltip("Цена")]
    public ObscuredInt Price;
}

[System.Serializable]
public class Monitor
{
    [Space]
    [Tooltip("Название предмета")]
    public string NameGame;
    [Tooltip("Иконка")]
    public Sprite Icon;
    [Space]
    [Tooltip("ID")]
    public ObscuredInt ID;
    [Space]
    [Tooltip("ID")]
    public ObscuredInt BonusInt;
    [Space]
    [Tooltip("Bonus Текст")]
    public string BonusT;
    [Space]
    [Tooltip("Цена")]
    public ObscuredInt Price;
}

[System.Serializable]
public class Mishki
{
    [Space]
    [Tooltip("Название предмета")]
    public string NameGame;
    [Tooltip("Иконка")]
    public Sprite Icon;
    [Space]
    [Tooltip("ID")]
    public ObscuredInt ID;
    [Space]
    [Tooltip("ID")]
    public ObscuredFloat BonusFloat;
    [Space]
    [Tooltip("Bonus Текст")]
    public string BonusT;
    [Space]
    [Tooltip("Цена")]
    public ObscuredInt Price;
}

[System.Serializable]
public class Klaviaturi
{
    [Space]
    [Tooltip("Название предмета")]
    public string NameGame;
    [Tooltip("Иконка")]
    public Sprite Icon;
    [Space]
    [Tooltip("ID")]
    public ObscuredInt ID;
    [Space]
    [Tooltip("ID")]
    public ObscuredFloat BonusFloat;
    [Space]
    [Tooltip("Bonus Текст")]
    public string BonusT;
    [Space]
    [Tooltip("Цена")]
    public ObscuredInt Price;
}

[System.Serializable]
public class Naushniki
{
    [Space]
    [Tooltip("Название предмета")]
    public string NameGame;
    [Tooltip("Иконка")]
    public Sprite Icon;
    [Space]
    [Tooltip("ID")]
    public ObscuredInt ID;
    [Space]
    [Tooltip("ID")]
    public ObscuredFloat BonusFloat;
    [Space]
    [Tooltip("Bonus Текст")]
    public string BonusT;
    [Space]
    [Tooltip("Цена")]
    public ObscuredInt Price;
}

[System.Serializable]
public class Microfoni
{
    [Space]
    [Tooltip("Название предмета")]
    public string NameGame;
    [Tooltip("Иконка")]
    public Sprite Icon;
    [Space]
    [Tooltip("ID")]
    public ObscuredInt ID;
    [Space]
    [Tooltip("ID")]
    public ObscuredFloat BonusFloat;
    [Space]
    [Tooltip("Bonus Текст")]
    public string BonusT;
    [Space]
    [Tooltip("Цена")]
    public ObscuredInt Price;
}

[System.Serializable]
public class ConsolTD
{
    [Space]
    [Tooltip("Название предмета")]
    public string NameGame;
    [Tooltip("Иконка")]
    public Sprite Icon;
    [Space]
    [Tooltip("ID")]
    public ObscuredInt ID;
    [Space]
    [Tooltip("ID")]
    public ObscuredFloat BonusFloat;
    [Space]
    [Tooltip("Bonus Текст")]
    public string BonusT;
    [Space]
    [Tooltip("Цена")]
    public ObscuredInt Price;
}

[System.Serializable]
public class Telefon
{
    [Space]
    [Tooltip("Название предмета")]
    public string NameGame;
    [Tooltip("Иконка")]
    public Sprite Icon;
    [Space]
    [Tooltip("ID")]
    public ObscuredInt ID;
    [Space]
    [Tooltip("ID")]
    public ObscuredFloat BonusFloat;
    [Space]
    [Tooltip("Bonus Текст")]
    public string BonusT;
    [Space]
    [Tooltip("Цена")]
    public ObscuredInt Price;
}

[System.Serializable]
public class Planshet
{
    [Space]
    [Tooltip("Название предмета")]
    public string NameGame;
    [Tooltip("Иконка")]
    public Sprite Icon;
    [Space]
    [Tooltip("ID")]
    public ObscuredInt ID;
    [Space]
    [Tooltip("ID")]
    public ObscuredFloat BonusFloat;
    [Space]
    [Tooltip("Bonus Текст")]
    public string BonusT;
    [Space]
    [Tooltip("Цена")]
    public ObscuredInt Price;
}

[System.Serializable]
public class PleerS
{
    [Space]
    [Tooltip("Название предмета")]
    public string NameGame;
    [Tooltip("Иконка")]
    public Sprite Icon;
    [Space]
    [Tooltip("ID")]
    public ObscuredInt ID;
    [Space]
    [Tooltip("ID")]
    public ObscuredFloat BonusFloat;
    [Space]
    [Tooltip("Bonus Текст")]
    public string BonusT;
    [Space]
    [Tooltip("Цена")]
    public ObscuredInt Price;
}

[System.Serializable]
public class SmartClock
{
    [Space]
    [Tooltip("Название предмета")]
    public string NameGame;
    [Tooltip("Иконка")]
    public Sprite Icon;
    [Space]
    [Tooltip("ID")]
    public ObscuredInt ID;
    [Space]
    [Tooltip("ID")]
    public ObscuredFloat BonusFloat;
    [Space]
    [Tooltip("Bonus Текст")]
    public string BonusT;
    [Space]
    [Tooltip("Цена")]
    public ObscuredInt Price;
}

[System.Serializable]
public class Noutbuki
{
    [Space]
    [Tooltip("Название предмета")]
    public string NameGame;
    [Tooltip("Иконка")]
    public Sprite Icon;
    [Space]
    [Tooltip("ID")]
    public ObscuredInt ID;
    [Space]
    [Tooltip("ID")]
    public ObscuredInt BonusInt;
    [Space]
    [Tooltip("Bonus Текст")]
    public string BonusT;
    [Space]
    [Tooltip("Цена")]
    public ObscuredInt Price;
}

[System.Serializable]
public class ProcheeGadjet
{
    [Space]
    [Tooltip("Название предмета")]
    public string NameGame;
    [Tooltip("Иконка")]
    public Sprite Icon;
    [Space]
    [Tooltip("ID")]
    public ObscuredInt ID;
    [Space]
    [Tooltip("ID")]
    public ObscuredInt BonusInt;
    [Space]
    [Tooltip("Bonus Текст")]
    public string BonusT;
    [Space]
    [Tooltip("Цена")]
    public ObscuredInt Price;
}

public class StreamScript : MonoBehaviour
{
    public YoutubeScript YOU;
    public MainScript MS;
    public GameObject StreamPanelStart;
    public GameObject StreamPanel;
    public GameObject EndStreamPanel;

    public GameObject ErrorPanel;
    public Text ErrorText;

    public Text[] TextStart;
    public Text[] TextStream;
    public Text[] TextEndStream;

    /// <summary>
    /// Labels indexed by IntSnimat, which SnimatButton keeps within 0..3, so at least four entries
    /// are needed.
    /// </summary>
    public ObscuredString[] StringSmotret;
    /// <summary>
    /// Stream durations in minutes, indexed by IntTimer within 0..3; index 2 of OpenClose
    /// multiplies the chosen entry by 60 to get seconds.
    /// </summary>
    public ObscuredFloat[] TimerCheck;

    ObscuredInt IntSnimat;
    ObscuredInt IntTimer;
    /// <summary>
    /// Seconds left in the running stream; StreamCur subtracts 2 per tick and ends the stream when
    /// it reaches exactly 0.
    /// </summary>
    ObscuredInt Timer60Check;
    /// <summary>
    /// Current viewers, clamped at zero after each tick; Prosmotri counts arrivals only and never
    /// drops.
    /// </summary>
    ObscuredInt Smotryat;
    ObscuredInt Podpis;
    ObscuredInt Prosmotri;
    ObscuredInt Donat;

    /// <summary>
    /// Share of the progress bar per second, e.g. a 5-minute stream gives 300 s, so 1/300, and each
    /// 2-second tick adds 2/300.
    /// </summary>
    ObscuredFloat RaschetTime;

    public Image InfoImage;

    /// <summary>
    /// Per-tick results of RandomStreamCheck; don and podp are cleared after each tick, while smot
    /// and otp keep their last values.
    /// </summary>
    public ObscuredInt smot;
    public ObscuredInt otp;
    public ObscuredInt podp;
    public ObscuredInt don;
    /// <summary>
    /// Index of the PPS tier picked on the last tick, used to choose the donation table.
    /// </summary>
    public ObscuredInt iii;

    /// <summary>
    /// Set to 1 when the countdown finishes so StreamCur leaves its loop; index 4 of OpenClose
    /// clears it.
    /// </summary>
    public ObscuredInt CheckOffStream;
    public ObscuredInt TimerStreamEnd;
    /// <summary>
    /// Cooldown in seconds before another stream may start; stored under "TimerStreamSave" every
    /// second by TimerStreamOff.
    /// </summary>
    public ObscuredFloat TimerStreamSave;

    /// <summary>
    /// Audience tiers; RandomStreamCheck keeps the last entry whose Podpis threshold the subscriber
    /// count reaches, so the list order decides which tier applies.
    /// </summary>
    public List<StreamPP> PPS = new List<StreamPP>();
    void Start()
    {
        // Resumes a cooldown left from an earlier session; a saved value of zero or less means
        // none is pending.
        if (ObscuredPrefs.GetFloat("TimerStreamSave") > 0)
        {
            TimerStreamSave = ObscuredPrefs.GetFloat("TimerStreamSave");
            StartCoroutine(TimerStreamOff());
        }
        else
        {
            TimerStreamSave = 0;
        }
    }

    public void OpenClose(int index)
    {
        //0 = OpenStreamPanel
        //1 = CloseStreamPanel
        //2 = StartStream
        //3 = EndStream
        //4 = CloseEndStreamPanel
        //5 = Close Coroutin
        if (index == 0)
        {
            // Streaming opens only at 5000 subscribers or more.
            if (YOU.Podpischiki >= 5000)
            {
                // Moves the start panel to (0, 0); index 1 moves it back to (1200, -2100).
                StreamPanelStart.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
                TextStart[1].text = TimerCheck[IntTimer] + " МИН.";
            }
            else
            {
                ErrorPanel.SetActive(true);
                ErrorText.text = "Чтобы начать стрим нужно иметь хотя бы 5000 подписчиков";
            }
        }
        if (index == 1)
        {
            StreamPanelStart.GetComponent<RectTransform>().anchoredPosition = new Vector2(1200, -2100);
        }
        if (index == 2)
        {
            if (TimerStreamSave <= 0)
            {
                // A stream may not start while YOU.CheckCreatVideo is nonzero, which the error
                // text ties to video recording.
                if (YOU.CheckCreatVideo == 0)
                {
                    StreamPanel.SetActive(true);
                    // The coroutine waits two seconds before its first check, so the countdown and
                    // bar set below are ready before the first tick.
                    StartCoroutine(StreamCur());

                    // The cast applies to the minutes before multiplying, so 2.5 becomes 2 and
                    // gives 120 s; an entry under one minute gives 0 and the first tick ends the
                    // stream.
                    Timer60Check = (int)TimerCheck[IntTimer] * 60;

                    TextEndStream[0].text = 0 + " СЕК.";
                    TextEndStream[1].text = 0 + " ЧЕЛ.";
                    TextEndStream[2].text = 0 + " ЧЕЛ.";
                    TextEndStream[3].text = 0 + " РУБ.";

                    // With Timer60Check at 0 this float division gives infinity.
                    RaschetTime = 1f / Timer60Check;
                    InfoImage.fillAmount = 0;
                }
                else
                {
                    ErrorPanel.SetActive(true);
                    ErrorText.text = "Вы не можете запустить стрим поки идет процесс съемки видео";
                }
            }
            else
            {
                ErrorPanel.SetActive(true);
                ErrorText.text = "Нельзя так часто проводить стрим. Осталось " + TimerStreamSave + " СЕК.";
            }


        }
        if (index == 3)
        {
            // Cooldown is a quarter of the seconds streamed, in integer division: 300 s gives 75
            // s, 6 s gives 1 s.
            TimerStreamSave = TimerStreamEnd / 4;
            StartCoroutine(TimerStreamOff());

            EndStreamPanel.SetActive(true);
            StreamPanel.SetActive(false);

            TextEndStream[0].text = TimerStreamEnd + " СЕК.";
            TextEndStream[1].text = Smotryat + " ЧЕЛ.";
            TextEndStream[2].text = Podpis + " ЧЕЛ.";
            TextEndStream[3].text = Donat + " РУБ.";

            // RandomStreamCheck adds subscribers straight to YOU, so the channel panel is
            // refreshed here.
            YOU.InfoYoutubePanel[1].text = YOU.Podpischiki.ToString();
        }
        // Clears the stream counters and labels for the next stream; smot and otp are not cleared
        // and carry into the next stream's first tick if no tier matches.
        if (index == 4)
        {
            EndStreamPanel.SetActive(false);

            Smotryat = 0;
            Prosmotri = 0;
            Podpis = 0;
            Donat = 0;
            CheckOffStream = 0;
            TimerStreamEnd = 0;

            TextStream[0].text = "0.00%";
            TextStream[1].text = 0.ToString();
            TextStream[2].text = 0.ToString();
            TextStream[3].text = 0.ToString();
            TextStream[4].text = "0 РУБ.";
        }
        if (index == 5)
        {
            // Forces the running StreamCur to end the stream on its next tick, through the same
            // path as a finished countdown.
            Timer60Check = 0;
        }

    }
    /// <summary>
    /// Runs one simulated two-second tick. It applies viewer, subscriber and donation changes to
    /// this stream's totals and adds subscribers and money directly to YOU and MS.
    /// </summary>
    public void RandomStreamCheck()
    {
        // Luck bonus in percentage points, e.g. a skill value of 100 gives 3.
        float Udacha = MS.Skills[3] * 0.03f;

        float RandomUdacha = Random.Range(0f, 100f);
        float PodpiskaUdacha = Random.Range(0f, 100f);

        // Each tier at or below the subscriber count overwrites smot, otp and iii, so the last
        // qualifying tier wins.
        for (int i = 0; i != PPS.Count; i++)
        {
            if(PPS[i].Podpis <= YOU.Podpischiki)
            {
                smot = Random.Range(PPS[i].PodpiskiMin, PPS[i].PodpiskiMax);
                otp = Random.Range(PPS[i].ОtpisMin, PPS[i].ОtpisMax);

                // One roll serves every tier, e.g. with Udacha 3 and DopUdacha 0 the threshold is
                // 47, about a 53% chance of new subscribers this tick.
                if (PodpiskaUdacha > 50 - Udacha - MS.DopUdacha)
                {
                    podp = Random.Range(PPS[i].PodpisМin, PPS[i].PodpisMax);
                }
                iii = i;
            }
        }

        // Donation chance is 3% plus the luck bonuses, e.g. 6% with 3 bonus points, and needs at
        // least 100 viewers as counted before this tick's change.
        if (RandomUdacha < 3 + Udacha + MS.DopUdacha && Smotryat >= 100)
        {
            // Bands of this roll pick the donation size: at least 40 uses Donat[0] (60%), 20 to 40
            // uses [1], 10 to 20 uses [2], 2.5 to 10 uses [3], below 2.5 uses [4]; Unity's integer
            // Random.Range(1, 5) multiplies by 1 to 4.
            float DonatUdacha = Random.Range(0f, 100f);

            if (DonatUdacha >= 40)
            {
                don = PPS[iii].Donat[0] * Random.Range(1, 5);
            }
            if (DonatUdacha < 40 && DonatUdacha >= 20)
            {
                don = PPS[iii].Donat[1] * Random.Range(1, 5);
            }
            if (DonatUdacha < 20 && DonatUdacha >= 10)
            {
                don = PPS[iii].Donat[2] * Random.Range(1, 5);
            }
            if (DonatUdacha < 10 && DonatUdacha >= 2.5)
            {
                don = PPS[iii].Donat[3] * Random.Range(1, 5);
            }
            if (DonatUdacha < 2.5f)
            {
                don = PPS[iii].Donat[4] * Random.Range(1, 5);
            }
        }

        // Arrivals minus departures; the result may go negative before the clamp below.
        Smotryat += smot;
        Smotryat -= otp;
        Prosmotri += smot;
        Podpis += podp;
        Donat += don;

        MS.Money += don;
        YOU.Podpischiki += podp;

        // Clears the one-off gains so a tick with failed rolls adds nothing.
        don = 0; podp = 0;

        if (Smotryat < 0)
        {
            Smotryat = 0;
        }
    }
    /// <summary>
    /// Stream loop ticking every two seconds: it advances the bar and counters until Timer60Check
    /// hits 0, then ends the stream through OpenClose(3).
    /// </summary>
    IEnumerator StreamCur()
    {
        while(true)
        {
            yield return new WaitForSeconds(2f);
            if (Timer60Check == 0)
            {
                CheckOffStream = 1;
                OpenClose(3);
            }
            else
            {
                Timer60Check -= 2;
                // After 150 ticks of a 300 s stream the bar reaches 1, shown as 100.00%.
                InfoImage.fillAmount += RaschetTime * 2;
                TextStream[0].text = (InfoImage.fillAmount * 100f).ToString("f2") + "%";

                RandomStreamCheck();

                TimerStreamEnd += 2;

                TextStream[1].text = Smotryat.ToString();
                TextStream[2].text = Podpis.ToString();
                TextStream[3].text = Prosmotri.ToString();
                TextStream[4].text = Donat + " РУБ.";
            }

            // The break ends this coroutine once the stream has been closed.
            if(CheckOffStream == 1)
            {
                StopCoroutine(StreamCur());
                break;
            }
        }
    }

    /// <summary>
    /// Counts the cooldown down by one each second and saves it every tick, so a reload resumes
    /// with the time left; it stops once the value reaches zero or less.
    /// </summary>
    IEnumerator TimerStreamOff()
    {
        while (true)
        {
            yield return new WaitForSeconds(1f);
            TimerStreamSave--;

            ObscuredPrefs.SetFloat("TimerStreamSave", TimerStreamSave);

            if (TimerStreamSave <= 0)
            {
                StopCoroutine(TimerStreamOff());
                break;
            }
        }
    }

    /// <summary>
    /// Steps the selection label: 0 moves up to at most 3, 1 moves down to at least 0; the label is
    /// updated even when the index is at a limit.
    /// </summary>
    public void SnimatButton(int index)
    {
        if (index == 0)
        {
            if (IntSnimat != 3)
            {
                IntSnimat++;
            }
            TextStart[0].text = StringSmotret[IntSnimat];
        }
        if (index == 1)
        {
            if (IntSnimat != 0)
            {
               IntSnimat--;
            }
            TextStart[0].text = StringSmotret[IntSnimat];
        }
    }

    /// <summary>
    /// Steps the duration choice within 0..3 in the same way; the new IntTimer takes effect when
    /// index 2 of OpenClose next starts a stream.
    /// </summary>
    public void TimerButton(int index)
    {
        if(index == 0)
        {
            if(IntTimer != 3)
            {
                IntTimer++;
            }
            TextStart[1].text = TimerCheck[IntTimer] + " МИН.";
        }
        if(index == 1)
        {
            if(IntTimer != 0)
            {
                IntTimer--;
            }
            TextStart[1].text = TimerCheck[IntTimer] + " МИН.";
        }
    }
}
