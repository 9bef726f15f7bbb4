/*
 * Holds main-menu progress: money, level, experience, IO and OH counts, four skill levels and
 * bonus values. It stores this as one comma-separated string under the ObscuredPrefs key
 * "MenuSave". Awake wipes the saved keys and shows the new-game panel while the "NewGame" flag is
 * 0, then loads "MenuSave" if it exists. Start fills the skill labels and level bar. Skill
 * upgrades and exchanges spend OH or IO, and several push bonuses into the YoutubeScript on the
 * same GameObject. Nothing in this class calls SaveStringMain.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Globalization;


public class MainScript : MonoBehaviour {
	public OpenBonus PanelBonus;
	public Text NewGame; 
//---Данные для сохранения
	public ObscuredLong Money;
	public ObscuredInt Lvl;
	public ObscuredInt MinXP;
	public ObscuredInt MaxXP;
	public ObscuredInt IO;
	public ObscuredInt OH;
	public ObscuredInt[] Skills;
	public ObscuredFloat DopXP;
	public ObscuredFloat DopBiznes;
	public ObscuredFloat DopUdacha;
	public ObscuredFloat DopObmenIO;
	[HideInInspector] public ObscuredFloat TimerBonus;
	[HideInInspector] public ObscuredFloat TimerFlappy;
	[HideInInspector] public ObscuredFloat TimerAll;
	[HideInInspector] public GameObject ObOH;
	[HideInInspector] public GameObject PanelWorks;
	[HideInInspector] public GameObject PanelSkills;
	[HideInInspector] public GameObject ErrorPanel;
	[HideInInspector] public GameObject NewGamePanel;
	public Text ErrorText;
	[HideInInspector] public UnityEngine.UI.Dropdown[] IntObmen;
	[HideInInspector] public UnityEngine.UI.Text[] MoneyObmen;
	[HideInInspector] public UnityEngine.UI.Text[] MenuIntText;
	[HideInInspector] public UnityEngine.UI.Text[] IOOH;
	[HideInInspector] public UnityEngine.UI.Text[] SkillIntText;
	[HideInInspector] public UnityEngine.UI.Image LvlImage;
	public List<OMoney> ObmenMoney = new List<OMoney>();
	public List<OOH> ObmenOH = new List<OOH>();
//---Сохранение\Загрузка
	private string SaveOneStringMain;
	private string[] LoadMain;
	void Awake () {
		// A missing key reads as 0, so a first launch takes this branch too. Because "MenuSave" is
		// deleted here, the check below then finds nothing and the Inspector defaults stay in
		// place.
		if (ObscuredPrefs.GetInt ("NewGame")==0) {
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

			NewGamePanel.SetActive (true);
		}
		if (ObscuredPrefs.GetString ("MenuSave")!=string.Empty){
			LoadStringMain();
		}
	}
	void Start () {
		for (int i = 0; i != SkillIntText.Length; i++) {
			SkillIntText[i].text = Skills[i].ToString ();
		}
		CheckXP ();
	}
	public void NewGameButton () { 
		// Setting "NewGame" to 1 stops the next Awake from wiping saves. When the stored
		// "DonatCheck" string matches the fixed value, the bonuses are added on top of current
		// values, not assigned.
		gameObject.GetComponent<YoutubeScript> ().NameChannel = NewGame.text;

		ObscuredPrefs.SetInt ("NewGame",1);
		NewGamePanel.SetActive (false);
		if (ObscuredPrefs.GetString ("DonatCheck")=="WEDushiiRak"){
				Money+=5000; DopObmenIO+=5;gameObject.GetComponent<YoutubeScript> ().Podpischiki+=500;gameObject.GetComponent<YoutubeScript> ().DopProcPodpis+=25;gameObject.GetComponent<YoutubeScript> ().DopProcProsm+=25;
			}
	}
	public void OpenWorksSkills (int index) {
		if (index == 0) {
			PanelWorks.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
		}
		if (index == 1) {
			PanelWorks.GetComponent<RectTransform>().anchoredPosition = new Vector2(1200, 0);
		}
		if (index == 2) {
			PanelSkills.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
		}
		if (index == 3) {
			PanelSkills.GetComponent<RectTransform>().anchoredPosition = new Vector2(4800, 0);
		}
	}
	public void CheckXP () {
		// At most one level-up per call. Example: MinXP 250 and MaxXP 100 become 150 and 200, with
		// Lvl and OH each rising by 1; the remaining 150 waits for another call.
		if (MinXP>=MaxXP) {
			MinXP-=MaxXP;
			MaxXP+=100;
			Lvl++;
			OH++;
		}
		// The fill is MinXP divided by MaxXP. For example, 150 of 200 gives 0.75, which is shown
		// as "Lvl УР. | 75.00%".
		float FillPerXP = 1f / MaxXP;
		LvlImage.fillAmount = MinXP * FillPerXP;

		float Percent = LvlImage.fillAmount * 100;
		MenuIntText[2].text = Lvl + " УР. | " + Percent.ToString ("f2") + "%";
	}
	/// <summary>
	/// Each successful upgrade costs one OH. Skills 0 and 1 add 0.5 to the YoutubeScript
	/// percentages. Skill 2 stops at 75 and lowers each of four PlayVideo entries by 0.25 per
	/// level, 18.75 in total at the cap. Skill 3 only raises its own count. The label at the end is
	/// refreshed even when the upgrade fails.
	/// </summary>
	public void SkillUP (int index) {
		if (index == 0) {
			if (OH>0){
				OH--;
				Skills[0]++;
				gameObject.GetComponent<YoutubeScript> ().DopProcPodpis+=0.50f;} else {
				ErrorPanel.SetActive(true);
				ErrorText.text="Вам не хватает ОН, чтобы прокачать этот скилл";
			}
		}
		if (index == 1) {
			if(OH > 0) {
				OH--;
				Skills[1]++;
				gameObject.GetComponent<YoutubeScript> ().DopProcProsm+=0.50f;} else {
				ErrorPanel.SetActive(true);
				ErrorText.text="Вам не хватает ОН, чтобы прокачать этот скилл";
			}
		}
		if (index == 2) {
			if(OH > 0) {
				//Максимальная прокачка
				if (Skills[2]!=75){
					OH--;
					Skills[2]++;
					gameObject.GetComponent<YoutubeScript> ().PlayVideo[0]-=0.25f;
					gameObject.GetComponent<YoutubeScript> ().PlayVideo[1]-=0.25f;
					gameObject.GetComponent<YoutubeScript> ().PlayVideo[2]-=0.25f;
					gameObject.GetComponent<YoutubeScript> ().PlayVideo[3]-=0.25f;
				} else {
					ErrorPanel.SetActive(true);
					ErrorText.text="К сожалению у вас больше нет возможности прокачать этот скилл";
				}} else {
				// With no OH left, the cap message still takes priority over the shortage message.
				if (Skills[2]==75){
					ErrorPanel.SetActive(true);
					ErrorText.text="К сожалению у вас больше нет возможности прокачать этот скилл";
				} else {
					ErrorPanel.SetActive(true);
					ErrorText.text="Вам не хватает ОН, чтобы прокачать этот скилл";
				}
			}
		}
		if (index == 3) {
			if(OH > 0) {
				OH--;
				Skills[3]++;
			} else {
				ErrorPanel.SetActive(true);
				ErrorText.text="Вам не хватает ОН, чтобы прокачать этот скилл";
			}
		}
		SkillIntText[index].text = Skills[index].ToString ();
	}
	/// <summary>
	/// Labels are rewritten every frame, so changes made anywhere show up without explicit refresh
	/// calls.
	/// </summary>
	void Update () {
		MenuIntText[0].text = Money + " Руб."; MenuIntText[3].text = Money + " Руб.";
		MenuIntText[1].text = "У вас " + IO + " ИО";
		IOOH[0].text = "У вас " + IO + " ИО";
		IOOH[1].text = OH + " ОН";
		IOOH[2].text = OH + " ОН";
	}
//--- Обменники
	public void Obmennick (int index) {
		// Index 0 previews the money for the option selected in dropdown IntObmen[0], and index 1
		// performs the exchange. The dropdown value indexes ObmenMoney directly, so the list needs
		// an entry for every option.
		if (index == 0) {
			MoneyObmen[0].text = ObmenMoney[IntObmen[0].value].Money+ " руб";
		}
		if (index == 1) {
			if (IO>=ObmenMoney[IntObmen[0].value].KolvoIO){
				IO-=ObmenMoney[IntObmen[0].value].KolvoIO;
				// The roll in 0 to 100 is compared against 0.5 + DopObmenIO, a percentage. With
				// DopObmenIO at 5, there is a 5.5% chance of receiving double the money.
				float random = UnityEngine.Random.Range (0f,100f);
				if (random < 0.50f+DopObmenIO){
					Money+=ObmenMoney[IntObmen[0].value].Money*2;
				} else {
					Money+=ObmenMoney[IntObmen[0].value].Money;
				}
			} else {
				ErrorPanel.SetActive(true);
				ErrorText.text="Вам недостаточно игровых очков для обмена";
			}
		}
	}
	/// <summary>
	/// Same preview/exchange pattern as Obmennick, using dropdown IntObmen[1] and the ObmenOH list,
	/// with no random doubling.
	/// </summary>
	public void ObmennickOH (int index) {
		if (index == 0) {
			IOOH[3].text = ObmenOH[IntObmen[1].value].OH+ " ОН";
		}
		if (index == 1) {
			if (IO>=ObmenOH[IntObmen[1].value].KolvoIO){
				IO-=ObmenOH[IntObmen[1].value].KolvoIO;
				OH+=ObmenOH[IntObmen[1].value].OH;
			} else {
				ErrorPanel.SetActive(true);
				ErrorText.text="Вам недостаточно игровых очков для обмена";
			}
		}
	}

//--- Выбор игры
	public void PlayGame (int index) {
		// Loads build scenes 1 and 2 asynchronously. Other indexes do nothing.
		if (index == 0) {
			SceneManager.LoadSceneAsync(1);
		}
		if (index == 1) {
			SceneManager.LoadSceneAsync(2);
		}
	}
//Сохранение деталей игры
	public void SaveStringMain () {
		SaveOneStringMain = null; //Очищаем String
		// The field order here is the parse order in LoadStringMain: ten integers, then four
		// floats. The floats use the invariant culture so a comma decimal separator cannot split
		// one value into two fields. Concatenating onto null starts from an empty string.
		SaveOneStringMain = SaveOneStringMain + Money + "," + Lvl + "," + MinXP + "," + MaxXP + "," + IO + "," + OH + "," + Skills[0] +  "," + Skills[1] + "," + Skills[2] + "," + Skills[3] + "," + DopXP.ToString(CultureInfo.InvariantCulture) + "," + DopBiznes.ToString(CultureInfo.InvariantCulture) + "," + DopUdacha.ToString(CultureInfo.InvariantCulture) + "," + DopObmenIO.ToString(CultureInfo.InvariantCulture); //Массив для сохранения
		ObscuredPrefs.SetString ("MenuSave", SaveOneStringMain);
	}
	public void LoadStringMain (){
		SaveOneStringMain = ObscuredPrefs.GetString ("MenuSave");
		// ","[0] is the comma character used as the only separator.
		LoadMain = SaveOneStringMain.Split (","[0]);
		Money = long.Parse (LoadMain [0]);
		Lvl = int.Parse (LoadMain [1]);
		MinXP = int.Parse (LoadMain [2]);
		MaxXP = int.Parse (LoadMain [3]);
		IO = int.Parse (LoadMain [4]);
		OH = int.Parse (LoadMain [5]);
		Skills[0] = int.Parse (LoadMain [6]);
		Skills[1] = int.Parse (LoadMain [7]);
		Skills[2] = int.Parse (LoadMain [8]);
		Skills[3] = int.Parse (LoadMain [9]);
		// A ten-field string keeps the current bonus values instead of reading them.
		if (LoadMain.Length>10){
			DopXP = float.Parse (LoadMain [10], CultureInfo.InvariantCulture); DopBiznes = float.Parse (LoadMain [11], CultureInfo.InvariantCulture); DopUdacha = float.Parse (LoadMain [12], CultureInfo.InvariantCulture);DopObmenIO = float.Parse(LoadMain[13], CultureInfo.InvariantCulture);
		}	
	}
}
/// <summary>
/// One money exchange option: KolvoIO is the IO spent and Money is the amount received.
/// </summary>
[System.Serializable]
public class OMoney{
	[Tooltip("Деньги с обмена")] public int Money;
	[Tooltip("Нужно для обмена")] public int KolvoIO;
}
/// <summary>
/// One OH exchange option: KolvoIO is the IO spent and OH is the amount added.
/// </summary>
[System.Serializable]
public class OOH{
	[Tooltip("Деньги с обмена")] public int OH;
	[Tooltip("Нужно для обмена")] public int KolvoIO;
}
