/*
 * Holds the player's saved progress (currency, level, experience, skills and bonus values) and
 * four countdown timers. Awake loads them from obscured preferences, and the save methods write
 * them back as comma-separated strings. Start runs coroutines that tick every second: timers 0–2,
 * the ad cooldown TimerInt[3] with the Reklama button, and a running total in YoutubeTimer.
 * RandomCube calls CheckXP, StartCur and the save methods.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Globalization;
using CodeStage.AntiCheat.ObscuredTypes;

public class SpeedCubes : MonoBehaviour
{
    public RandomCube RR;
    public Transform target;
    public Text[] TextIO;

    public ObscuredFloat DopXP;
    public ObscuredFloat DopBiznes;
    public ObscuredFloat DopUdacha;
    public ObscuredFloat DopObmenIO;

    ObscuredInt Money;
    public ObscuredInt Lvl;
    public ObscuredInt MinXP;
    public ObscuredInt MaxXP;
    public ObscuredInt TimerYoutube;

    public ObscuredInt IO;
    public ObscuredInt OH;

    public ObscuredInt CheckDouble;

    //Прокачка
    public ObscuredInt[] Skills;
    public ObscuredInt[] TimerInt;

    //Save
    string SaveOneStringMain;
    string SaveOneStringTimer;

    string[] LoadMain;
    string[] LoadTimer;

    public void SaveStringMain()
    {
        SaveOneStringMain = null;
        // LoadStringMain reads the fields back in this order; entries 10–13 are the float bonuses.
        SaveOneStringMain += Money + "," + Lvl + "," + MinXP + "," + MaxXP + "," + IO + "," + OH + "," + Skills[0] + "," + Skills[1] + "," + Skills[2] + ","+ Skills[3] + "," + DopXP.ToString(CultureInfo.InvariantCulture) + "," + DopBiznes.ToString(CultureInfo.InvariantCulture) + "," + DopUdacha.ToString(CultureInfo.InvariantCulture) + ","+ DopObmenIO.ToString(CultureInfo.InvariantCulture);
        ObscuredPrefs.SetString("MenuSave", SaveOneStringMain);
    }
    
    public void LoadStringMain()
    {
        SaveOneStringMain = ObscuredPrefs.GetString("MenuSave");
        LoadMain = SaveOneStringMain.Split(","[0]);
        Money = int.Parse(LoadMain[0]);
        Lvl = int.Parse(LoadMain[1]);
        MinXP = int.Parse(LoadMain[2]);
        MaxXP = int.Parse(LoadMain[3]);
        IO = int.Parse(LoadMain[4]);
        OH = int.Parse(LoadMain[5]);
        Skills[0] = int.Parse(LoadMain[6]);
        Skills[1] = int.Parse(LoadMain[7]);
        Skills[2] = int.Parse(LoadMain[8]);
        Skills[3] = int.Parse(LoadMain[9]);
        // If the string has only ten fields, the four bonuses keep their current values.
        if(LoadMain.Length > 10)
        {
            DopXP = float.Parse(LoadMain[10], CultureInfo.InvariantCulture);
            DopBiznes = float.Parse(LoadMain[11], CultureInfo.InvariantCulture);
            DopUdacha = float.Parse(LoadMain[12], CultureInfo.InvariantCulture);
            DopObmenIO = float.Parse(LoadMain[13], CultureInfo.InvariantCulture);
        }
    }

    public void SaveStringTimer()
    {
        SaveOneStringTimer = null;
        SaveOneStringTimer += TimerInt[0] + "," + TimerInt[1] + "," + TimerInt[2] + "," + TimerInt[3];
        ObscuredPrefs.SetString("TimerSave", SaveOneStringTimer);
    }
    public void LoadStringTimer()
    {
        SaveOneStringTimer = ObscuredPrefs.GetString("TimerSave");
        LoadTimer = SaveOneStringTimer.Split(","[0]);
        TimerInt[0] = (int)float.Parse(LoadTimer[0], CultureInfo.InvariantCulture);
        TimerInt[1] = (int)float.Parse(LoadTimer[1], CultureInfo.InvariantCulture);
        TimerInt[2] = (int)float.Parse(LoadTimer[2], CultureInfo.InvariantCulture);
        TimerInt[3] = (int)float.Parse(LoadTimer[3], CultureInfo.InvariantCulture);
    }

    void Awake()
    {
        // Loading runs only when a save string exists, so a first launch keeps the values set in
        // the Inspector.
        if(ObscuredPrefs.GetString("MenuSave") != string.Empty)
        LoadStringMain();
        if (ObscuredPrefs.GetString("TimerSave") != string.Empty)
            LoadStringTimer();
        TimerYoutube = ObscuredPrefs.GetInt("YoutubeTimer");
    }

    void Start()
    {
        StartCoroutine(TimerCur());

        if(TimerInt[3] > 0)
        {
            StartCoroutine(TimerReklama());
        }

        StartCoroutine(TimerYotube());

        if(ObscuredPrefs.GetInt("MusicSave") == 1)
        {
            gameObject.GetComponent<AudioSource>().enabled = false;
        }
    }

    IEnumerator TimerCur()
    {
        while (true)
        {
            yield return new WaitForSeconds(1f);

            if (TimerInt[0] != 0)
            {
                TimerInt[0]--;
            }
            if (TimerInt[1] != 0)
            {
                TimerInt[1]--;
            }
            if (TimerInt[2] != 0)
            {
                TimerInt[2]--;
            }

            // The loop exits once all three timers are zero, and nothing in this file starts it
            // again.
            if (TimerInt[0] == 0 && TimerInt[1] == 0 && TimerInt[2] == 0)
            {
                StopCoroutine(TimerCur());
                break;
            }
        }
    }

    public void StartCur()
    {
        // CheckDouble allows one doubling per round; RandomCube.FunctionGame resets it to 0 on
        // restart.
        if(CheckDouble == 0)
        {
            RR.ReklamaUmnoj();
            StartCoroutine(TimerReklama());
            CheckDouble = 1;
        }
    }

    IEnumerator TimerReklama()
    {
        while (true)
        {
            yield return new WaitForSeconds(1f);
            if (TimerInt[3] != 0)
            {
                TimerInt[3]--;
                gameObject.GetComponent<Reklama>().YouCheck.interactable = false;
                gameObject.GetComponent<Reklama>().YouText.text = TimerInt[3].ToString();
                gameObject.GetComponent<Reklama>().icon.SetActive(false);
                gameObject.GetComponent<Reklama>().text.SetActive(true);
            }
            // When the cooldown ends, the icon always comes back. The button becomes clickable
            // again only if no doubling happened this round; otherwise the next restart enables
            // it.
            if(TimerInt[3] <= 0)
            {
                if(CheckDouble == 0)
                {                
                    gameObject.GetComponent<Reklama>().icon.SetActive(true);
                    gameObject.GetComponent<Reklama>().text.SetActive(false);
                    gameObject.GetComponent<Reklama>().YouCheck.interactable = true;
                    StopCoroutine(TimerReklama());
                    break;
                }
                else
                {
                    gameObject.GetComponent<Reklama>().icon.SetActive(true);
                    gameObject.GetComponent<Reklama>().text.SetActive(false);
                    StopCoroutine(TimerReklama());
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Raises at most one level per call: the surplus carries over, the threshold grows by 100 and
    /// OH gains one. For example, MinXP 650 with MaxXP 500 becomes MinXP 150 with MaxXP 600.
    /// </summary>
    public void CheckXP()
    {
        if (MinXP >= MaxXP)
        {
            MinXP -= MaxXP;
            MaxXP+=100;
            Lvl += 1;
            OH += 1;
        }
    }

    IEnumerator TimerYotube()
    {
        while (true)
        {
            yield return new WaitForSeconds(1f);
            // Written every second so the total is kept across restarts.
            TimerYoutube++;
            ObscuredPrefs.SetInt("YoutubeTimer",TimerYoutube);
        }
    }

    public void ButtonsEnd(int index)
    {
        if (index == 0)//на главное меню
        {
            SceneManager.LoadScene(2);
        }
        if (index == 1)//на рестар игры
        {
            SceneManager.LoadScene(0);
        }

        // LoadScene finishes in a later frame, so these saves still run before the scene changes.
        SaveStringTimer();
        SaveStringMain();
    }
}
