/*
 * Runs one round of the cube game and keeps the progress it earns. Awake restores money, level,
 * experience, points, skills and four countdowns from comma-joined ObscuredPrefs strings, and
 * Start launches one-second coroutines for the countdowns and a running counter. During play each
 * tap sets the speed and pushes the cube up, and touching an IO1 trigger adds a point to IOGame.
 * The first contact with a Stena collider ends the round: it adds IOGame to IO and experience,
 * updates the record and saves both strings. StartCur can then double the round's points once,
 * guarded by CheckDouble, and starts the TimerInt[3] cooldown shown through Reklama.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Globalization;
using CodeStage.AntiCheat.ObscuredTypes;

public class Cube : MonoBehaviour {

		public CameraS CameraObject;
		/// <summary>
		/// Points picked up in the current round. They are added to IO and experience when the
		/// round ends, and StartCur doubles them afterwards.
		/// </summary>
		public ObscuredInt IOGame;
		public Text[] TextIO;
        public GameObject EndPanel;
		public GameObject TextPlay;
		public bool GameEnd;
		public bool StartGame;
		/// <summary>
		/// These four multipliers are only loaded and saved here, at indices 10 to 13 of the main
		/// save string.
		/// </summary>
		ObscuredFloat DopXP;
    	ObscuredFloat DopBiznes;
    	ObscuredFloat DopUdacha;
    	ObscuredFloat DopObmenIO;
		ObscuredInt Money;
		/// <summary>
		/// Stays 0 until StartCur has run once. It blocks a second doubling and decides whether
		/// TimerReklama re-enables the ad button.
		/// </summary>
		ObscuredInt CheckDouble;
		public ObscuredInt Lvl;
		/// <summary>
		/// Experience toward the next level. CheckXP takes it past MaxXP and carries the remainder
		/// over.
		/// </summary>
		public ObscuredInt MinXP;
		public ObscuredInt MaxXP;
		public ObscuredInt TimerYoutube;
		public ObscuredInt IO;
		public ObscuredInt OH;
		public ObscuredInt[] Skills;
		/// <summary>
		/// Countdowns in seconds. TimerCur ticks entries 0 to 2 and TimerReklama ticks entry 3. All
		/// four are stored in TimerSave.
		/// </summary>
		public ObscuredInt[] TimerInt;
		public ObscuredFloat speed = 2.5f;
    	public ObscuredFloat force = 350f;
		private string SaveOneStringMain;
		private string SaveOneStringTimer;
		private string[] LoadMain;
		private string[] LoadTimer;

		void Awake(){
    		// Each load runs only when its key holds a saved string, so a first run keeps the
    		// values set in the inspector.
    		if(ObscuredPrefs.GetString("MenuSave") != string.Empty) LoadStringMain();
			if(ObscuredPrefs.GetString("TimerSave") != string.Empty) LoadStringTimer();
			TimerYoutube = ObscuredPrefs.GetInt("YoutubeTimer");
		}

        void Start() {
			StartCoroutine(TimerCur());
			// A cooldown saved while still counting resumes when the scene starts.
			if(TimerInt[3] > 0) StartCoroutine(TimerReklama());
			StartCoroutine(TimerYotube());
			if(ObscuredPrefs.GetInt("MusicSave") == 1) GetComponent<AudioSource> ().enabled = false; 
    	}

		public void SaveStringMain() {
        	SaveOneStringMain = null;
        	// The order here fixes the indices LoadStringMain reads: money, level, experience,
        	// cap, IO, OH, four skills, then four multipliers, 14 values in all.
        	SaveOneStringMain += Money + "," + Lvl + "," + MinXP + "," + MaxXP + "," + IO + "," + OH + "," + Skills[0] + "," + Skills[1] + "," + Skills[2] + "," + Skills[3] + "," +
			DopXP.ToString(CultureInfo.InvariantCulture) + "," + DopBiznes.ToString(CultureInfo.InvariantCulture) + "," + DopUdacha.ToString(CultureInfo.InvariantCulture) + "," + DopObmenIO.ToString(CultureInfo.InvariantCulture);
        	ObscuredPrefs.SetString("MenuSave", SaveOneStringMain);
    	}

		public void LoadStringMain() {
        	SaveOneStringMain = ObscuredPrefs.GetString("MenuSave");
        	LoadMain = SaveOneStringMain.Split(',');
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
			// A string holding only the first ten values loads without the multipliers, which then
			// keep their current values.
			if(LoadMain.Length > 10) {
				DopXP = float.Parse(LoadMain[10], CultureInfo.InvariantCulture);
				DopBiznes = float.Parse(LoadMain[11], CultureInfo.InvariantCulture);
				DopUdacha = float.Parse(LoadMain[12], CultureInfo.InvariantCulture);
				DopObmenIO = float.Parse(LoadMain[13], CultureInfo.InvariantCulture);
			}
    	}

		public void SaveStringTimer() {
        	SaveOneStringTimer = null;
        	SaveOneStringTimer += TimerInt[0] + "," + TimerInt[1] + "," + TimerInt[2] + "," + TimerInt[3];
        	ObscuredPrefs.SetString("TimerSave", SaveOneStringTimer);
    	}

		public void LoadStringTimer() {
        	SaveOneStringTimer = ObscuredPrefs.GetString("TimerSave");
        	LoadTimer = SaveOneStringTimer.Split(',');
			TimerInt[0] = (int)float.Parse(LoadTimer[0], CultureInfo.InvariantCulture);
			TimerInt[1] = (int)float.Parse(LoadTimer[1], CultureInfo.InvariantCulture);
			TimerInt[2] = (int)float.Parse(LoadTimer[2], CultureInfo.InvariantCulture);
			TimerInt[3] = (int)float.Parse(LoadTimer[3], CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Lowers entries 0 to 2 by one each second, never below zero, and leaves the loop once all
		/// three are zero. For example, 3, 0, 1 becomes 2, 0, 0 after one second and the loop ends
		/// after three seconds.
		/// </summary>
		IEnumerator TimerCur() {
        	while(true) {
				yield return new WaitForSeconds(1);
				if(TimerInt[0] != 0) TimerInt[0]--;
				if(TimerInt[1] != 0) TimerInt[1]--;
				if(TimerInt[2] != 0) TimerInt[2]--;
				if(TimerInt[0] == 0 && TimerInt[1] == 0 && TimerInt[2] == 0) {
					StopCoroutine(TimerCur());
					break;
				}
			}			
		}

		/// <summary>
		/// Grants the ad reward once. It sets a 45 or 60 second cooldown depending on the
		/// DonatCheck value and credits IOGame again to experience and IO. It then doubles IOGame
		/// only for display: with 10 points, IO gains 10 more and the screen shows 20.
		/// </summary>
		public void StartCur() {
			if(CheckDouble == 0) {
				if(ObscuredPrefs.GetString("DonatCheck") == "WEDushiiRak") {
					TimerInt[3] = 45;
				} else {
					TimerInt[3] = 60;
				}
				GetComponent<Reklama>().YouText.text = TimerInt[3].ToString();
				StartCoroutine(TimerReklama());
				if(ObscuredPrefs.GetString("DonatCheck") == "WEDushiiRak") {
					// The cast truncates, so 7 points give 10 experience, not 10.5.
					MinXP += (int)(IOGame * 1.5f);
				} else {
					MinXP += IOGame;
				}
				// Must run after the experience is added and before saving, so that a level-up is
				// stored.
				CheckXP();
				IO += IOGame;
				IOGame *= 2;
				TextIO[2].text = IOGame.ToString();
				TextIO[3].text = "У вас " + IO + " ИО";
				SaveStringMain();
				SaveStringTimer();
				CheckDouble = 1;
			}
		}

		/// <summary>
		/// Each second it lowers the cooldown, keeps the ad button disabled and shows the seconds
		/// left. At zero it swaps the text for the icon and re-enables the button only if the
		/// reward has not been taken yet.
		/// </summary>
		IEnumerator TimerReklama() {
        	while(true) {
				yield return new WaitForSeconds(1);
				if(TimerInt[3] != 0) {
					TimerInt[3]--;
					gameObject.GetComponent<Reklama>().YouCheck.interactable = false;
					gameObject.GetComponent<Reklama>().YouText.text = TimerInt[3].ToString();
					gameObject.GetComponent<Reklama>().icon.SetActive(false);
					gameObject.GetComponent<Reklama>().text.SetActive(true);
				} if(TimerInt[3] <= 0) {
					 if(CheckDouble == 0) {
						gameObject.GetComponent<Reklama>().icon.SetActive(true);
						gameObject.GetComponent<Reklama>().text.SetActive(false);
						gameObject.GetComponent<Reklama>().YouCheck.interactable = true;
						StopCoroutine(TimerReklama());
						break;
					} else {
					gameObject.GetComponent<Reklama>().icon.SetActive(true);
					gameObject.GetComponent<Reklama>().text.SetActive(false);
					StopCoroutine(TimerReklama());
					break;
				 	}
				}
			}			
		}
		/// <summary>
		/// Handles at most one level per call. With MaxXP 500 and MinXP 1200, one call leaves 700
		/// of 600 and adds one level and one OH; the next level waits for another call.
		/// </summary>
		public void CheckXP() {
		if(MinXP >= MaxXP) {
			MinXP -= MaxXP;
			MaxXP += 100;
			Lvl++;
			OH++;
		} 
	}
	
	/// <summary>
	/// Counts seconds without end and writes the total each tick, so Awake restores it in the next
	/// session.
	/// </summary>
	IEnumerator TimerYotube() {
        while(true) {
		yield return new WaitForSeconds(1);
		TimerYoutube++;
		ObscuredPrefs.SetInt("YoutubeTimer", TimerYoutube);
			}
		}
		private void OnTriggerEnter2D(Collider2D col) {
		// GameEnd stops scoring pickups that the falling cube touches after the crash.
		if(col.gameObject.tag == "IO1" && !GameEnd) {
		IOGame++;
		TextIO[0].text = IOGame.ToString();
		Destroy(col.gameObject);
	}
}

		/// <summary>
		/// Turning the collider into a trigger stops further collision callbacks, so the round is
		/// credited once. The upward push bounces the cube off the wall before it falls.
		/// </summary>
		private void OnCollisionStay2D(Collision2D col){
			if(col.gameObject.tag == "Stena") {
				GetComponent<Rigidbody2D>().AddForce(new Vector2(0, force));
				GetComponent<BoxCollider2D> ().isTrigger = true;
				ObscuredInt OIRecord = ObscuredPrefs.GetInt("RecordFlappyCube");
				// The stored record only ever rises.
				if(OIRecord < IOGame) {
					ObscuredPrefs.SetInt("RecordFlappyCube", IOGame);
				}
				IO += IOGame;
				TextIO[4].text = ObscuredPrefs.GetInt("RecordFlappyCube").ToString();
				TextIO[1].text = IOGame.ToString();
				TextIO[2].text = IOGame.ToString();
				TextIO[3].text = "У вас " + IO + " ИО";
				if(ObscuredPrefs.GetString("DonatCheck") == "WEDushiiRak") {
					MinXP += (int)(IOGame * 1.5f);
				} else {
					MinXP += IOGame;
				}

				CheckXP();
				GameEnd = true;
				EndPanel.SetActive(true);
				SaveStringMain();
				SaveStringTimer();
			}

		}

/// <summary>
/// Turns on this component and physics, gives the first push and removes the prompt. Update ignores
/// taps until StartGame is set.
/// </summary>
public void PlayGame() {
	GetComponent<Cube>().enabled = true;
	GetComponent<Rigidbody2D>().simulated = true;
	StartGame = true;
	GetComponent<Rigidbody2D>().AddForce(new Vector2(0, force));
	Destroy(TextPlay);
}
        /// <summary>
        /// A tap resets the velocity to a fixed rightward speed, which cancels the fall, before
        /// adding upward force.
        /// </summary>
        void Update() {
		if(GameEnd != true && StartGame == true) {
        if(Input.GetMouseButtonDown(0)) {
            GetComponent<Rigidbody2D>().velocity = Vector2.right * speed;
            GetComponent<Rigidbody2D>().AddForce(new Vector2(0, force));
        }
		}
		// Below y -6 physics is switched off, freezing the fallen cube.
		if(gameObject.transform.position.y < -6) {
				GetComponent<Rigidbody2D>().simulated = false;
			}
	}
}
