/*
 * Runs the bonus roulette. OpenBonus fills a strip with 35 randomly chosen CaseBonus prizes,
 * Scroll moves it by ScrollSpeed, and it slows to zero. The tile under a fixed raycast is then
 * credited to MainScript's Money, OH or IO. OPCase starts each spin, sets the shared Settings
 * cooldown TimerInt[0] when it is idle, and destroys the previous spin's tiles first. CaseB needs
 * at least nine entries, three per rarity tier.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// One prize. ShansRAND is a threshold out of 100 within its tier. If several amounts are non-zero,
/// the tile shows the last of Money, OH and IO but carries all of them.
/// </summary>
[System.Serializable]
public class CaseBonus {
    [Tooltip("Название бонуса")]
    public string NameItem; 
    [Tooltip("Спрайт")]
    public Sprite SpriteBonus; 

    [Space]
    [Tooltip("Шанс рандом")]
    public ObscuredInt ShansRAND;

    [Space]
    [Tooltip("Деньги")]
    public ObscuredInt Money;
    [Tooltip("ОН")]
    public ObscuredInt OH;
    [Tooltip("ИО")]
    public ObscuredInt IO;
}

public class OpenBonus : MonoBehaviour {

    public MainScript CameraObject;
    public GameObject[] BonusInfo;
    public Text[] TextBInfo;
    public Image SpriteBInfo;
    public Button[] ButtonBonus;
    /// <summary>
    /// True while the strip is moving and no prize has been credited yet.
    /// </summary>
    bool OpenCase;
    public GameObject RuletcaPanel;
    public GameObject PrefabBonus;
    public GameObject SP;
    public float ScrollSpeed;
    float SpeedRul;
    public GameObject[] BonusDeleted;
    public List<CaseBonus> CaseB = new List<CaseBonus>();

    private string SaveOneStringTimer;
    private string[] LoadTimer;
    /// <summary>
    /// True once a spin has stopped on a prize, meaning its 35 tiles still exist and must be
    /// destroyed before the next spin.
    /// </summary>
    bool ActiveObject;

    /// <summary>
    /// Index 0 fills the strip with amounts multiplied by 1.5, any other index with base amounts.
    /// The strip is reset to x 11400 and starts at -19, easing to zero at SpeedRul per second each
    /// second, so a spin lasts about 5.1 to 5.8 seconds.
    /// </summary>
    public void OPCase(int index) {
        // The cooldown is set only when idle: 135 seconds on the matching DonatCheck value,
        // otherwise 180. Both spin buttons are disabled while it runs.
        if(gameObject.GetComponent<Settings>().TimerInt[0] == 0) {
            if(ObscuredPrefs.GetString("DonatCheck") == "WEDushiiRak") {
                gameObject.GetComponent<Settings>().TimerInt[0] = 135;
            } else {
                gameObject.GetComponent<Settings>().TimerInt[0] = 180;
            }
        gameObject.GetComponent<OpenBonus>().TextBInfo[2].text = "Осталось ";
        gameObject.GetComponent<OpenBonus>().TextBInfo[3].text = gameObject.GetComponent<Settings>().TimerInt[0] + " сек";
        ButtonBonus[0].interactable = false;
        ButtonBonus[1].interactable = false;
        gameObject.GetComponent<Settings>().StartAllCorutines(0);
        }
       
       if(ActiveObject) {
        BonusInfo[1].SetActive(false);
        for(int i = 0; i < 35; i++){
        Destroy(BonusDeleted[i].gameObject);
        }
        ActiveObject = false;
       }
       
       // A random deceleration changes where the strip stops.
       SpeedRul = Random.Range(3.25f, 3.75f);

        if(index == 0) {
            RandomCaseMoney(0);
        } else {
            RandomCaseMoney(1);
        }

        OpenCase = true;
        RuletcaPanel.SetActive(true);
        SP.GetComponent<RectTransform>().anchoredPosition = new Vector2(11400, 0);
        ScrollSpeed = -19f;
    }

    /// <summary>
    /// For each of 35 slots it draws a tier, then a prize within that tier. A roll above 20 gives
    /// tier 1 (80%), 2.5 up to 15 gives tier 2 (12.5%) and below 2.5 gives tier 3 (2.5%). Rolls
    /// from 15 to 20 leave TyperBonus at 0, so the slot gets the first tier-1 prize.
    /// </summary>
    public void RandomCaseMoney(int index) {
        for(int i = 0; i < 35; i++){
        float random = Random.Range(0f, 100f);
        int TyperBonus = 0;
        if(random > 20f) {
            TyperBonus = 1;
        } else if(random < 15f && random >= 2.5f) {
            TyperBonus = 2;
        } else if(random < 2.5f) {
            TyperBonus = 3;
        }
        int BonusRandom = 0;
        // The last entry in the tier whose ShansRAND is at least Shans wins, and the result stays
        // 0 if none qualifies. With thresholds 100, 40 and 10, a Shans of 25 picks the second
        // entry.
        int Shans = Random.Range(0, 100);
        
        if(TyperBonus == 1) {
            for(int a = 0; a < 3; a++) {
                if(CaseB[a].ShansRAND >= Shans) BonusRandom = a;
            }
        }
        if(TyperBonus == 2) {
            for(int a = 3; a < 6; a++) {
                if(CaseB[a].ShansRAND >= Shans) BonusRandom = a;
            }
        }
        if(TyperBonus == 3) {
            for(int a = 6; a < 9; a++) {
                if(CaseB[a].ShansRAND >= Shans) BonusRandom = a;
            }
        }
        
        GameObject SpawnObject;
        SpawnObject = Instantiate(PrefabBonus);
        // Passing false keeps the prefab's local layout inside the strip.
        SpawnObject.transform.SetParent(SP.transform,false);
        SpawnObject.transform.localScale = new Vector2(1f, 1f);

        if(index == 0) {
        if(CaseB[BonusRandom].Money != 0) {
        // The shown and credited amount is truncated, so 25 becomes 37.
        SpawnObject.GetComponent<ItemBonus>().BonusText.text = ((int)(CaseB[BonusRandom].Money * 1.5)).ToString();
        SpawnObject.GetComponent<ItemBonus>().Money = (int)(CaseB[BonusRandom].Money * 1.5);
        }
        if(CaseB[BonusRandom].OH != 0) {
        SpawnObject.GetComponent<ItemBonus>().BonusText.text = ((int)(CaseB[BonusRandom].OH * 1.5)).ToString();
        SpawnObject.GetComponent<ItemBonus>().OH = (int)(CaseB[BonusRandom].OH * 1.5);
        }
        if(CaseB[BonusRandom].IO != 0) {
        SpawnObject.GetComponent<ItemBonus>().BonusText.text = ((int)(CaseB[BonusRandom].IO * 1.5)).ToString();
        SpawnObject.GetComponent<ItemBonus>().IO = (int)(CaseB[BonusRandom].IO * 1.5);
        }
        } else {
        if(CaseB[BonusRandom].Money != 0) {
        SpawnObject.GetComponent<ItemBonus>().BonusText.text = CaseB[BonusRandom].Money.ToString();
        SpawnObject.GetComponent<ItemBonus>().Money = CaseB[BonusRandom].Money;
        }
        if(CaseB[BonusRandom].OH != 0) {
        SpawnObject.GetComponent<ItemBonus>().BonusText.text = CaseB[BonusRandom].OH.ToString();
        SpawnObject.GetComponent<ItemBonus>().OH = CaseB[BonusRandom].OH;
        }
        if(CaseB[BonusRandom].IO != 0) {
        SpawnObject.GetComponent<ItemBonus>().BonusText.text = CaseB[BonusRandom].IO.ToString();
        SpawnObject.GetComponent<ItemBonus>().IO = CaseB[BonusRandom].IO;
        }           
        }
        SpawnObject.GetComponent<ItemBonus>().Icon.sprite = CaseB[BonusRandom].SpriteBonus;
        // BonusDeleted needs at least 35 slots, because later calls find these tiles through it to
        // destroy them.
        BonusDeleted[i] = SpawnObject;
        }
    }
    /// <summary>
    /// Index 0 moves the bonus panel to the origin. Index 1 moves it to x 3600, hides the result
    /// and destroys the tiles of a finished spin.
    /// </summary>
    public void OCBonus(int index) {
        if(index == 0) {
          BonusInfo[0].GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
        }    
        if(index == 1) {
        BonusInfo[0].GetComponent<RectTransform>().anchoredPosition = new Vector2(3600, 0);
        BonusInfo[1].SetActive(false);
        if(ActiveObject) {
        for(int i = 0; i < 35; i++){
        Destroy(BonusDeleted[i].gameObject);
        }
        ActiveObject = false;
        }
       }  
    } 
    /// <summary>
    /// While a spin runs, the speed eases toward zero each frame and a ray cast upward from (0, -1)
    /// finds the tile under it. When the speed is exactly zero over a tile, each non-zero amount of
    /// that tile is added to MainScript, and the last one also sets the result text.
    /// </summary>
    void Update() {
        if(OpenCase) {
        ScrollSpeed = Mathf.MoveTowards(ScrollSpeed, 0f, SpeedRul * Time.deltaTime);
        RaycastHit2D hit = Physics2D.Raycast(Vector2.down, Vector2.up);
        if(hit.collider != null) {
            if(ScrollSpeed == 0) {
            // Clearing OpenCase first means the prize is credited only once.
            OpenCase = false;
            ActiveObject = true;
            BonusInfo[1].SetActive(true);
            SpriteBInfo.sprite = hit.collider.gameObject.GetComponent<ItemBonus>().Icon.sprite;
                if(hit.collider.gameObject.GetComponent<ItemBonus>().Money != 0) {
                TextBInfo[0].text = "ВАМ ЗАЧИСЛЕНО (РУБЛИ)";
                TextBInfo[1].text = hit.collider.gameObject.GetComponent<ItemBonus>().Money.ToString();
                CameraObject.Money += hit.collider.gameObject.GetComponent<ItemBonus>().Money;
                }
                if(hit.collider.gameObject.GetComponent<ItemBonus>().OH != 0) {
                TextBInfo[0].text = "ВАМ ЗАЧИСЛЕНО (ОН)";
                TextBInfo[1].text = hit.collider.gameObject.GetComponent<ItemBonus>().OH.ToString();
                CameraObject.OH += hit.collider.gameObject.GetComponent<ItemBonus>().OH;
                }
                if(hit.collider.gameObject.GetComponent<ItemBonus>().IO != 0) {
                TextBInfo[0].text = "ВАМ ЗАЧИСЛЕНО (ИО)";
                TextBInfo[1].text = hit.collider.gameObject.GetComponent<ItemBonus>().IO.ToString();
                CameraObject.IO += hit.collider.gameObject.GetComponent<ItemBonus>().IO;
                }
            }
        } else {
            // If the strip stops with no tile under the ray, the speed is nudged toward -5. The
            // strip then creeps forward in small steps until a tile lies under the ray.
            if(ScrollSpeed == 0) {
            ScrollSpeed = Mathf.MoveTowards(ScrollSpeed, -5f, SpeedRul * Time.deltaTime);
               }
            }
        }
    }
}
