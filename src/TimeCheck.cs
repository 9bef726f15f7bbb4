/*
 * Credits a player with income and channel statistics for time spent away. In Awake a coroutine
 * fetches the current time from a web server, stores the difference from the time saved under
 * "Last" in ts, and picks unit word forms for it. It then saves the new time and, when the
 * "NewGame" pref is 1, credits that span through AFKCheckMoney and opens AFKPanel. Start
 * separately reads the "YoutubeTimer" pref, credits it through CheckTimerYou and zeroes it. Both
 * crediting paths add business income to MainScript, and add random per-video views,
 * subscriptions, unsubscriptions, likes and dislikes to the YoutubeScript on the same GameObject.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using System.Text;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;
using System.Globalization;

public class TimeCheck : MonoBehaviour {
    YoutubeScript YOU;
    /// <summary>
    /// Span from the time saved under "Last" to the server time just fetched; stays zero when no
    /// "Last" key existed, so AFKCheckMoney then scales every time-based amount to zero.
    /// </summary>
    public System.TimeSpan ts;
    /// <summary>
    /// Three word forms indexed by Sclon: [0] for counts ending in 1, [1] for 2-4, [2] for the rest
    /// and for 10-20; checkH and checkM use the same layout, so each needs at least three entries.
    /// </summary>
    public string[] checkD;
    [HideInInspector]
    public ObscuredString TextDays;
    public string[] checkH;
    [HideInInspector]
    public ObscuredString TextHours;
    public string[] checkM;
    [HideInInspector]
    public ObscuredString TextMinutes;
    public GameObject AFKPanel;
    public Text[] TextInfo;
    int checkint;
    /// <summary>
    /// The "YoutubeTimer" pref divided by 60 with integer division, so 119 becomes 1 and anything
    /// under 60 becomes 0; every CheckTimerYou amount except DopBiznes is multiplied by it.
    /// </summary>
    ObscuredInt TimerYoutube;
    /// <summary>
    /// Index into YOU.PPY that ProverkaRandoma sets for the current video; it selects the views and
    /// subscription ranges.
    /// </summary>
    ObscuredInt RandomCP;

    void Start ()
    {
        // YOU is used by every method below; CheckOnline touches it only after yielding on its
        // request, so it sees the value set here.
        YOU = gameObject.GetComponent<YoutubeScript>();
        TimerYoutube = ObscuredPrefs.GetInt("YoutubeTimer");
        TimerYoutube /= 60;
        CheckTimerYou();
    }

    /// <summary>
    /// Sets RandomCP in 0..CheckIntV. The first draw is uniform and never returns CheckIntV itself,
    /// because the integer Random.Range max is exclusive. For CheckIntV 0 to 7 it is replaced by a
    /// weighted roll of 0-99 where higher indexes mostly get smaller slices. For CheckIntV 3, rolls
    /// 75-99, 50-74, 25-49 and 0-24 give 0, 1, 2 and 3, each 25%.
    /// </summary>
    void ProverkaRandoma ()
    {
        RandomCP = UnityEngine.Random.Range(0, YOU.CheckIntV);
        // Weights for 7: index 0 10%, 1 10%, 2 20%, 3 10%, 4 15%, 5 15%, 6 15%, 7 5%, summing to
        // 100.
        if (YOU.CheckIntV == 7)
        {
            int Rand = UnityEngine.Random.Range(0, 100);
            if (Rand >= 90) {
                RandomCP = 0;
            }
            if (Rand < 90 && Rand>=80) {
                RandomCP = 1;
            }
            if (Rand < 80 && Rand>=60) {
                RandomCP = 2;
            }
            if (Rand < 60 && Rand>=50) {
                RandomCP = 3;
            }
            if (Rand < 50 && Rand>=35) {
                RandomCP = 4;
            }
            if (Rand < 35 && Rand>=20) {
                RandomCP = 5;
            }
            if (Rand < 20 && Rand>=5) {
                RandomCP = 6;
            }
            if (Rand < 5) {
                RandomCP = 7;
            }
        }

        // For 6: indexes 0 to 5 get 15% each and 6 gets 10%.
        if (YOU.CheckIntV == 6)
        {
            int Rand = UnityEngine.Random.Range(0, 100);
            if (Rand >= 85) {
                RandomCP = 0;
            }
            if (Rand < 85 && Rand>=70) {
                RandomCP = 1;
            }
            if (Rand < 70 && Rand>=55) {
                RandomCP = 2;
            }
            if (Rand < 55 && Rand>=40) {
                RandomCP = 3;
            }
            if (Rand < 40 && Rand>=25) {
                RandomCP = 4;
            }
            if (Rand < 25 && Rand>=10) {
                RandomCP = 5;
            }
            if (Rand < 10) {
                RandomCP = 6;
            }
        }

        // For 5: 20%, 15%, 15%, 15%, 20%, 15% for indexes 0 to 5.
        if (YOU.CheckIntV == 5)
        {
            int Rand = UnityEngine.Random.Range(0, 100);
            if (Rand >= 80) {
                RandomCP = 0;
            }
            if (Rand < 80 && Rand>=65) {
                RandomCP = 1;
            }
            if (Rand < 65 && Rand>=50) {
                RandomCP = 2;
            }
            if (Rand < 50 && Rand>=35) {
                RandomCP = 3;
            }
            if (Rand < 35 && Rand>=15) {
                RandomCP = 4;
            }
            if (Rand < 15) {
                RandomCP = 5;
            }
        }

        if (YOU.CheckIntV == 4)
        {
            int Rand = UnityEngine.Random.Range(0, 100);
            if (Rand >= 80) {
                RandomCP = 0;
            }
            if (Rand < 80 && Rand>=60) {
                RandomCP = 1;
            }
            if (Rand < 60 && Rand>=40) {
                RandomCP = 2;
            }
            if (Rand < 40 && Rand>=20) {
                RandomCP = 3;
            }
            if (Rand < 20) {
                RandomCP = 4;
            }
        }

        if (YOU.CheckIntV == 3)
        {
            int Rand = UnityEngine.Random.Range(0, 100);
            if (Rand >= 75) {
                RandomCP = 0;
            }
            if (Rand < 75 && Rand>=50) {
                RandomCP = 1;
            }
            if (Rand < 50 && Rand>=25) {
                RandomCP = 2;
            }
            if (Rand < 25) {
                RandomCP = 3;
            }
        }

        if (YOU.CheckIntV == 2)
        {
            int Rand = UnityEngine.Random.Range(0, 100);
            if (Rand >= 70) {
                RandomCP = 0;
            }
            if (Rand < 70 && Rand>=35) {
                RandomCP = 1;
            }
            if (Rand < 35) {
                RandomCP = 2;
            }
        }

        if (YOU.CheckIntV == 1)
        {
            int Rand = UnityEngine.Random.Range(0, 100);
            if (Rand >= 50) {
                RandomCP = 0;
            }
            if (Rand < 50) {
                RandomCP = 1;
            }
        }

        // With CheckIntV 0 only index 0 is possible; any CheckIntV above 7 keeps the uniform draw.
        if (YOU.CheckIntV == 0) {
            RandomCP = 0;
        }
    }

    /// <summary>
    /// Money is the sum of MoneyBiz for each business with CheckBuy 1 times TimerYoutube, plus
    /// DopBiznes once. Video stats are rolled for a single period of AllVideo videos and every
    /// total is then multiplied by TimerYoutube, so the draws are made once and scaled rather than
    /// repeated per period.
    /// </summary>
    void CheckTimerYou()
    {
        int Money = 0;
        // Each point of Skills[3] adds 0.03 percentage points: with 10 points and DopUdacha 0, the
        // luck chance rises from 3.5% to 3.8% and the extra-unsubscription chance falls to 3.2%.
        float SkillsMod = YOU.MCameraObject.Skills[3] * 0.03f;

        for (int i = 0; i != gameObject.GetComponent<BiznesScript>().BiznesList.Count; i++)
        {
            if (gameObject.GetComponent<BiznesScript>().BiznesList[i].CheckBuy == 1)
            {
                Money += TimerYoutube * gameObject.GetComponent<BiznesScript>().BiznesList[i].MoneyBiz;
            }
        }
        Money += (int)YOU.MCameraObject.DopBiznes;
        if (YOU.AllVideo > 0)
        {
            int Pr = 0;
            int Pd = 0;
            int Od = 0;
            int lk = 0;
            int dlk = 0;
            int mn = 0;

            // One pass per video; RandomCP is redrawn each time, but unsubscriptions, likes and
            // dislikes read the PPY entry at CheckIntV, not RandomCP.
            for (int i = 0; i != YOU.AllVideo; i++)
            {
                ProverkaRandoma();
                Pr += UnityEngine.Random.Range(YOU.PPY[RandomCP].ProsmotriMin, YOU.PPY[RandomCP].ProsmotriMax);
                Pd += UnityEngine.Random.Range(YOU.PPY[RandomCP].PodpiskiMin, YOU.PPY[RandomCP].PodpiskiMax);
                float ProcRandUdacha = UnityEngine.Random.Range(0f, 100f);
                if (ProcRandUdacha < 3.5f + SkillsMod + YOU.MCameraObject.DopUdacha)
                {
                    // Pr is the running total over the videos so far, divided by 100 as integers
                    // before scaling: at 450 views the bonus is 4 times a factor in 0.75-1.5,
                    // truncated, so 3 to 6.
                    Pd += (int)(Pr / 100 * UnityEngine.Random.Range(0.75f, 1.5f));
                }
                Od += UnityEngine.Random.Range(YOU.PPY[YOU.CheckIntV].ОtpisMin, YOU.PPY[YOU.CheckIntV].ОtpisMax);
                float ProcOtp = UnityEngine.Random.Range(0f, 100f);
                if (ProcOtp < 3.5f - SkillsMod - YOU.MCameraObject.DopUdacha)
                {
                    Od += (int)(Pr / 100 * UnityEngine.Random.Range(0.25f, 0.5f));
                }
                lk += UnityEngine.Random.Range(YOU.PPY[YOU.CheckIntV].LikeMin, YOU.PPY[YOU.CheckIntV].LikeMax);
                dlk += UnityEngine.Random.Range(YOU.PPY[YOU.CheckIntV].DisLikeMin, YOU.PPY[YOU.CheckIntV].DisLikeMax);
            }
            // One roll for the whole batch adds Podpischiki / 100 times a factor in 0.75-1.5 to
            // views.
            float ProcRandGipet = UnityEngine.Random.Range(0f, 100f);
            if (ProcRandGipet < 3.5f + SkillsMod + YOU.MCameraObject.DopUdacha)
            {
                Pr += (int)(YOU.Podpischiki / 100 * UnityEngine.Random.Range(0.75f, 1.5f));
            }
            // Percentage bonuses: DopProcProsm 20 turns 1000 views into 1200.
            Pr += (int)(Pr / 100f * YOU.DopProcProsm);
            Pd += (int)(Pd / 100f * YOU.DopProcPodpis);

            Pr = TimerYoutube * Pr;
            Pd = TimerYoutube * Pd;
            Od = TimerYoutube * Od;
            lk = TimerYoutube * lk;
            dlk = TimerYoutube * dlk;
            // Pr / 1000 is integer division, so earnings step per full thousand views: 2999 views
            // pay the same as 2000.
            mn = (int)(Pr / 1000 * YOU.PartnerkaMoney);
            // Excess unsubscriptions are cut, not removed: Pd 100 and Od 300 give Od 200 and a net
            // change of -100.
            if (Od > Pd) {
                Od = (int)(Od / 1.5f);
            }

            YOU.Podpischiki += (Pd - Od);
            YOU.Like += lk;
            YOU.Prosmotri += Pr;
            YOU.Dislike += dlk;
            Money += mn;
        }
        gameObject.GetComponent<MainScript>().Money += Money;
        // Zeroed after crediting, so a restart does not credit the same period again.
        ObscuredPrefs.SetInt("YoutubeTimer", 0);
    }

    /// <summary>
    /// Picks the word form for ts.Days, ts.Hours and ts.Minutes by last digit: 1 takes index 0, 2-4
    /// index 1, anything else index 2, and 10-20 always index 2. AFKCheckMoney builds its text from
    /// these, so this must run first.
    /// </summary>
    public void Sclon() {
        if (ts.Days < 10) {
        if (ts.Days == 1) {
                TextDays = checkD[0];
            } else if (ts.Days > 1 && ts.Days<5)
            {
                TextDays = checkD[1];
            } else
            {
                TextDays = checkD[2];
            }
        } else if (ts.Days > 9 && ts.Days < 21) {
            TextDays = checkD[2];
        } else {
            // Days can have more than two digits, so the last digit comes from % 10: 101 and 111
            // both use index 0, since only 10-20 are exempt.
            checkint = ts.Days % 10;
        if (checkint == 1) {
                TextDays = checkD[0];
            } else if (checkint>1 && checkint<5)
            {
                TextDays = checkD[1];
            } else
            {
                TextDays = checkD[2];
            }
        }


        if (ts.Hours < 10) {
        if (ts.Hours == 1) {
                TextHours = checkH[0];
            } else if (ts.Hours > 1 && ts.Hours<5)
            {
                TextHours = checkH[1];
            } else
            {
                TextHours = checkH[2];
            }
        } else if (ts.Hours > 9 && ts.Hours < 21) {
            TextHours = checkH[2];
        } else {
            // Hours reaching this branch are 21-23 and always have two digits, so the second
            // character is the last digit: 22 gives index 1.
            checkint = int.Parse(ts.Hours.ToString().Substring(1, 1));
        if (checkint == 1) {
                TextHours = checkH[0];
            } else if (checkint>1 && checkint<5)
            {
                TextHours = checkH[1];
            } else
            {
                TextHours = checkH[2];
            }
        }


        if (ts.Minutes < 10) {
        if (ts.Minutes == 1) {
                TextMinutes = checkM[0];
            } else if (ts.Minutes > 1 && ts.Minutes<5)
            {
                TextMinutes = checkM[1];
            } else
            {
                TextMinutes = checkM[2];
            }
        } else if (ts.Minutes > 9 && ts.Minutes < 21) {
            TextMinutes = checkM[2];
        } else {
            // Minutes here are 21-59, so the second character is the last digit: 31 gives index 0,
            // 45 gives index 2.
            checkint = int.Parse(ts.Minutes.ToString().Substring(1, 1));
        if (checkint == 1) {
                TextMinutes = checkM[0];
            } else if (checkint>1 && checkint<5)
            {
                TextMinutes = checkM[1];
            } else
            {
                TextMinutes = checkM[2];
            }
        }
    }

    /// <summary>
    /// Credits the absence span ts as whole minutes (seconds dropped) in Min and writes a summary
    /// into TextInfo, which needs at least five entries. Business income per bought business is Min
    /// * MoneyBiz / 40 in integer arithmetic, so 120 minutes at MoneyBiz 5 gives 15. Video stats
    /// are rolled as in CheckTimerYou and then scaled by Min/80. When DonatCheck holds one specific
    /// value, the business money is doubled and the stats are scaled by Min/40 instead.
    /// </summary>
    public void AFKCheckMoney ()
    {
        float SkillsMod = YOU.MCameraObject.Skills[3]*0.03f;
        int Money = 0;
        int Min = 0;
        Min = (ts.Minutes + ts.Hours*60 + ts.Days*1440);

        for (int i = 0; i != gameObject.GetComponent<BiznesScript>().BiznesList.Count; i++)
        {
            if (gameObject.GetComponent<BiznesScript>().BiznesList[i].CheckBuy == 1)
            {
                Money += Min * gameObject.GetComponent<BiznesScript>().BiznesList[i].MoneyBiz/40;
            }
        }
        Money += (int)(YOU.MCameraObject.DopBiznes/40);
        if (ObscuredPrefs.GetString("DonatCheck") == "WEDushiiRak") {
            Money *= 2;
        }

        // Unit words are appended straight after each nonzero number; when all three are zero a
        // fixed fallback text is shown.
        string finalstring = string.Empty;
        if (ts.Days > 0) {
            finalstring += ts.Days + TextDays;
        }
        if (ts.Hours > 0) {
            finalstring += ts.Hours + TextHours;
        }
        if (ts.Minutes > 0) {
            finalstring += ts.Minutes + TextMinutes;
        }

        if (finalstring == string.Empty) {
            finalstring = "Сколько-то секунд";
        }

        // CheckV is called here before AllVideo is read; CheckTimerYou reads AllVideo without
        // calling it.
        YOU.CheckV();
        if (YOU.AllVideo > 0) {
            int Pr = 0;
            int Pd = 0;
            int Od = 0;
            int lk = 0;
            int dlk = 0;
            int mn = 0;

            for (int i = 0; i != YOU.AllVideo; i++)
            {
                ProverkaRandoma();
                Pr += UnityEngine.Random.Range(YOU.PPY[RandomCP].ProsmotriMin, YOU.PPY[RandomCP].ProsmotriMax);
                Pd += UnityEngine.Random.Range(YOU.PPY[RandomCP].PodpiskiMin, YOU.PPY[RandomCP].PodpiskiMax);
                float ProcRandUdacha = UnityEngine.Random.Range(0f, 100f);
                if (ProcRandUdacha < 3.5f + SkillsMod + YOU.MCameraObject.DopUdacha)
                {
                    Pd += (int)(Pr / 100 * UnityEngine.Random.Range(0.75f, 1.5f));
                }
                Od += UnityEngine.Random.Range(YOU.PPY[YOU.CheckIntV].ОtpisMin, YOU.PPY[YOU.CheckIntV].ОtpisMax);
                float ProcOtp = UnityEngine.Random.Range(0f, 100f);
                if (ProcOtp < 3.5f - SkillsMod - YOU.MCameraObject.DopUdacha)
                {
                    Od += (int)(Pr / 100 * UnityEngine.Random.Range(0.25f, 0.5f));
                }
                lk += UnityEngine.Random.Range(YOU.PPY[YOU.CheckIntV].LikeMin, YOU.PPY[YOU.CheckIntV].LikeMax);
                dlk += UnityEngine.Random.Range(YOU.PPY[YOU.CheckIntV].DisLikeMin, YOU.PPY[YOU.CheckIntV].DisLikeMax);
            }

            float ProcRandGipet = UnityEngine.Random.Range(0f, 100f);
            if (ProcRandGipet < 3.5f + SkillsMod + YOU.MCameraObject.DopUdacha)
            {
                Pr += (int)(YOU.Podpischiki / 100 * UnityEngine.Random.Range(0.75f, 1.5f));
            }
            Pr += (int)(Pr / 100f * YOU.DopProcProsm);
            Pd += (int)(Pd / 100f * YOU.DopProcPodpis);

            // The product is taken in long because Min times a total can exceed int range: a week
            // is 10080 minutes, and 10080 × 300000 views is over 3 billion. Without the pref, 80
            // minutes leaves the totals unchanged.
            if (ObscuredPrefs.GetString("DonatCheck") == "WEDushiiRak")
            {
                Pr = (int)((long)Min * Pr / 40);
                Pd = (int)((long)Min * Pd / 40);
                Od = (int)((long)Min * Od / 40);
                lk = (int)((long)Min * lk / 40);
                dlk = (int)((long)Min * dlk / 40);
            } else
            {
                Pr = (int)((long)Min * Pr / 80);
                Pd = (int)((long)Min * Pd / 80);
                Od = (int)((long)Min * Od / 80);
                lk = (int)((long)Min * lk / 80);
                dlk = (int)((long)Min * dlk / 80);
            }

            mn = (int)(Pr / 1000 * YOU.PartnerkaMoney);
            // Excess unsubscriptions are divided by 1.25 here, a smaller cut than the 1.5 in
            // CheckTimerYou.
            if (Od > Pd) {
                Od = (int)(Od / 1.25f);
            }
            YOU.Podpischiki += (Pd - Od);
            YOU.Like += lk;
            YOU.Prosmotri += Pr;
            YOU.Dislike += dlk;

            // Entries 2-4 show subscriptions, the reduced unsubscriptions and views; entries 0 and
            // 1 are set on every call, even with no videos.
            TextInfo[2].text = Pd + " ЧЕЛ.";
            TextInfo[3].text = Od + " ЧЕЛ.";
            TextInfo[4].text = Pr.ToString();
            Money += mn;
        }
        gameObject.GetComponent<MainScript>().Money += Money;
        TextInfo[0].text = finalstring;
        TextInfo[1].text = Money + " РУБ.";
    }

    /// <summary>
    /// Fetches the server time and, on success, measures the absence since the last saved time.
    /// Both the response and the stored "Last" value must match the format exactly, or ParseExact
    /// throws. On a request error nothing is saved, so the next successful run still measures from
    /// the older time.
    /// </summary>
    IEnumerator CheckOnline (){
        WWW www = new WWW("http://time-server.example/time.php");
        yield return www;

        if (www.error != null){
            print("Ошибка: " + www.error);
        } else{
            string time = www.text;
            string TimeStart = ObscuredPrefs.GetString("Last");
            string format = "yyyy/M/d/H/m/s";

            if (ObscuredPrefs.HasKey("Last")) {
                ts = System.DateTime.ParseExact(time, format,CultureInfo.InvariantCulture) - System.DateTime.ParseExact(TimeStart, format,CultureInfo.InvariantCulture);
                print(string.Format("Вы отсутствовали: {0} дней, {1} часов, {2} минут, {3} секунд",
                    ts.Days, ts.Hours, ts.Minutes, ts.Seconds));
                Sclon();
            }

            // Saved after the difference is taken, so each successful run measures from the
            // previous one; it is also saved on the first run, when no difference is computed.
            ObscuredPrefs.SetString("Last",time);

            // This also runs when no "Last" key existed; then ts is zero and Sclon has not set the
            // unit words.
            if (ObscuredPrefs.GetInt("NewGame") == 1) {
                AFKCheckMoney();
                AFKPanel.SetActive(true);
            }
        }
    }

    /// <summary>
    /// The request starts in Awake, but its result is handled only once the request completes.
    /// </summary>
    void Awake(){
        StartCoroutine(CheckOnline());
    }
}
