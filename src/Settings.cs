/*
 * Runs the settings panel, the music toggle, a reset of saved progress, four countdown timers and
 * a combined save. Awake restores the four timer values from one comma-separated string. Start
 * then launches a coroutine for each timer still above zero and applies the saved music state to
 * the AudioSource and the button. Each coroutine subtracts one per second from its slot of
 * TimerInt and stops once that slot is zero or below. AllSave makes the shop, main, business,
 * youtube and direct components write their own data, writes the timers too, and runs on quit and
 * on pause.
 */
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Globalization;

public class Settings : MonoBehaviour {
    public ShopScript ShopPanel;
    public DirectScript DS;

    /// <summary>
    /// Four slots of seconds remaining: 0 is the bonus cooldown, 1 the youtube timer, 2 the youtube
    /// ad cooldown and 3 the mini-game ad cooldown. The array must hold at least four elements,
    /// since every method indexes all four.
    /// </summary>
    public ObscuredFloat[] TimerInt;
    public GameObject SettingPanel;

    private string SaveOneStringTimer;
    private string[] LoadTimer;

    public Image ButtonMusic;
    public Sprite[] ButtonMusicSprite;
    public Text ButtonTextMusic;

    #region Кнопки для настроек игры

    /// <summary>
    /// Index 0 shows the panel at the origin and 1 pushes it 6000 units aside to hide it. Index 2
    /// opens an external link, 3 toggles music and 4 wipes progress. Any other value does nothing.
    /// </summary>
    public void SettingsButtons(int index) {
        if (index == 0)
            SettingPanel.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
        if (index == 1)
            SettingPanel.GetComponent<RectTransform>().anchoredPosition = new Vector2(6000, 0);

        if (index == 2)
            Application.OpenURL("https://vk.com/examplegamegroup");

        if (index == 3) {
            // A MusicSave value of 1 means music is off. A missing key reads as 0, so music starts
            // on.
            if (ObscuredPrefs.GetInt("MusicSave") == 0) {
                ObscuredPrefs.SetInt("MusicSave", 1);
                gameObject.GetComponent<AudioSource>().enabled = false;
                ButtonTextMusic.text = "ВКЛЮЧИТЬ";
                ButtonMusic.sprite = ButtonMusicSprite[1];
            } else {
                ObscuredPrefs.SetInt("MusicSave", 0);
                gameObject.GetComponent<AudioSource>().enabled = true;
                ButtonTextMusic.text = "ОТКЛЮЧИТЬ";
                ButtonMusic.sprite = ButtonMusicSprite[0];
            }
        }

        if (index == 4) {
            // Every listed key is deleted before scene 0 reloads, so the components there start
            // without saved data.
            ObscuredPrefs.DeleteKey("MenuSave");
            ObscuredPrefs.DeleteKey("MusicSave");
            ObscuredPrefs.DeleteKey("Last");
            ObscuredPrefs.DeleteKey("NewGame");
            ObscuredPrefs.DeleteKey("SaveBiznes");
            ObscuredPrefs.DeleteKey("SaveDirect");
            ObscuredPrefs.DeleteKey("SaveShop");
            ObscuredPrefs.DeleteKey("TimerSave");
            ObscuredPrefs.DeleteKey("VIBRUIWUIDBWVNFCE123");
            ObscuredPrefs.DeleteKey("YoutubeSave");
            SceneManager.LoadSceneAsync(0);
        }
    }
    #endregion

    #region Таймер бонуса, рекламы

    private void Awake() {
        // With no saved string, TimerInt keeps its inspector values. Loading happens in Awake so
        // Start already sees restored timers.
        if (ObscuredPrefs.GetString("TimerSave") != string.Empty)
            LoadStringTimer();
    }

    private void Start() {
        if (TimerInt[0] > 0)
            StartCoroutine(TimerCurBonus());

        if (TimerInt[1] > 0)
            StartCoroutine(TimerCurYoutube());
        else if (gameObject.GetComponent<YoutubeScript>().CheckCreatVideo == 1)
            gameObject.GetComponent<YoutubeScript>().StartTimerYoutube();

        if (TimerInt[2] > 0)
            StartCoroutine(ReklamaYoutube());

        if (TimerInt[3] > 0)
            StartCoroutine(ReklamaMiniGame());


        if (ObscuredPrefs.GetInt("MusicSave") == 1) {
            gameObject.GetComponent<AudioSource>().enabled = false;
            ButtonTextMusic.text = "ВКЛЮЧИТЬ";
            ButtonMusic.sprite = ButtonMusicSprite[1];
        } else {
            ButtonTextMusic.text = "ОТКЛЮЧИТЬ";
            ButtonMusic.sprite = ButtonMusicSprite[0];
        }
    }

    public void SaveStringTimer() {
        SaveOneStringTimer = null;
        // Timers 30, 0, 12.5 and 0 become "30,0,12.5,0". The invariant culture keeps '.' as the
        // decimal mark, so the comma split in LoadStringTimer works under any device locale.
        SaveOneStringTimer += TimerInt[0].ToString(CultureInfo.InvariantCulture) + "," + TimerInt[1].ToString(CultureInfo.InvariantCulture) + "," + TimerInt[2].ToString(CultureInfo.InvariantCulture) + "," + TimerInt[3].ToString(CultureInfo.InvariantCulture);
        ObscuredPrefs.SetString("TimerSave", SaveOneStringTimer);
    }

    public void LoadStringTimer() {
        SaveOneStringTimer = ObscuredPrefs.GetString("TimerSave");
        // Expects at least four fields in the saved order; fewer make the indexing below throw.
        LoadTimer = SaveOneStringTimer.Split(',');
        TimerInt[0] = float.Parse(LoadTimer[0], CultureInfo.InvariantCulture);
        TimerInt[1] = float.Parse(LoadTimer[1], CultureInfo.InvariantCulture);
        TimerInt[2] = float.Parse(LoadTimer[2], CultureInfo.InvariantCulture);
        TimerInt[3] = float.Parse(LoadTimer[3], CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Lets other scripts restart one timer after setting its TimerInt slot. Start at most one
    /// coroutine per index at a time: each running one subtracts a second, so two on one slot count
    /// down twice as fast.
    /// </summary>
    public void StartAllCorutines(int index) {
        if (index == 0)
            StartCoroutine(TimerCurBonus());
        if (index == 1)
            StartCoroutine(TimerCurYoutube());
        if (index == 2)
            StartCoroutine(ReklamaYoutube());
        if (index == 3)
            StartCoroutine(ReklamaMiniGame());
    }

    IEnumerator TimerCurBonus() {
        while (true) {
            yield return new WaitForSeconds(1f);
            // Subtracting while nonzero means a remainder of 0.5 becomes -0.5. The <= 0 check
            // below still ends the loop.
            if (TimerInt[0] != 0) {
                TimerInt[0] -= 1;
                gameObject.GetComponent<OpenBonus>().TextBInfo[2].text = "Осталось ";
                gameObject.GetComponent<OpenBonus>().TextBInfo[3].text = TimerInt[0] + " сек";
                gameObject.GetComponent<OpenBonus>().ButtonBonus[0].interactable = false;
                gameObject.GetComponent<OpenBonus>().ButtonBonus[1].interactable = false;
            }

            // Re-enables both bonus buttons and restores their labels before leaving the loop.
            if (TimerInt[0] <= 0) {
                gameObject.GetComponent<OpenBonus>().ButtonBonus[0].interactable = true;
                gameObject.GetComponent<OpenBonus>().ButtonBonus[1].interactable = true;
                gameObject.GetComponent<OpenBonus>().TextBInfo[2].text = "Реклама (х1.5)";
                gameObject.GetComponent<OpenBonus>().TextBInfo[3].text = "Обычно (х1)";
                StopCoroutine(TimerCurBonus());
                break;
            }
        }
    }

    IEnumerator TimerCurYoutube() {
        while (true) {
            yield return new WaitForSeconds(1f);
            if (TimerInt[1] != 0) {
                TimerInt[1] -= 1;
                // YoutubeScript is notified on every tick while the count runs.
                gameObject.GetComponent<YoutubeScript>().StartTimerYoutube();
            }

            if (TimerInt[1] <= 0) {
                StopCoroutine(TimerCurYoutube());
                break;
            }
        }
    }

    IEnumerator ReklamaYoutube() {
        while (true) {
            yield return new WaitForSeconds(1f);
            if (TimerInt[2] != 0) {
                TimerInt[2] -= 1;
                // The ad button stays disabled during the cooldown, and its label shows the
                // seconds left.
                gameObject.GetComponent<Reklama>().YouCheck.interactable = false;
                gameObject.GetComponent<Reklama>().YouText.text = "Осталось " + TimerInt[2] + " сек";
            }
            if (TimerInt[2] <= 0) {
                gameObject.GetComponent<Reklama>().YouCheck.interactable = true;
                gameObject.GetComponent<Reklama>().YouText.text = "Включить рекламу";
                StopCoroutine(ReklamaYoutube());
                break;
            }
        }
    }

    IEnumerator ReklamaMiniGame() {
        while (true) {
            yield return new WaitForSeconds(1f);
            // This countdown only updates the value and changes no UI.
            if (TimerInt[3] != 0)
                TimerInt[3] -= 1;
            if (TimerInt[3] <= 0) {
                StopCoroutine(ReklamaMiniGame());
                break;
            }
        }
    }
    #endregion

    #region Все сохранения

    /// <summary>
    /// Order runs shop, main, business, timers, youtube, direct; each call writes its own saved
    /// string.
    /// </summary>
    public void AllSave() {
        ShopPanel.SaveStringShop();
        gameObject.GetComponent<MainScript>().SaveStringMain();
        gameObject.GetComponent<BiznesScript>().SaveStringBiznes();
        SaveStringTimer();
        gameObject.GetComponent<YoutubeScript>().SaveStringYou();
        DS.SaveStringDirect();
    }

    void OnApplicationQuit() {
        AllSave();
    }

    /// <summary>
    /// Saving on pause as well as on quit covers mobile platforms, where a backgrounded app can be
    /// killed without a quit message.
    /// </summary>
    void OnApplicationPause() {
        AllSave();
    }

    #endregion
}
