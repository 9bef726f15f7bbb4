/*
 * Runs one timed round: a three-second countdown, then a 30-second timer during which one cube is
 * on screen at a time. SpawnTile replaces the cube each time it is tapped or expires, and Update
 * shows the tap counts in IntCube every frame. When time runs out, RaschetCube turns the counts
 * into points and experience on the shared SpeedCubes object and saves both preference strings.
 * ReklamaUmnoj grants the reward a second time and starts the ad cooldown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class RandomCube : MonoBehaviour
{
    public SpeedCubes CamObj;

    public Text[] TextCube;
    public Text[] TextEnd;

    private int StartGameCheck = 3;

    /// <summary>
    /// Tap counts by cube kind: 0 common, 1 silver, 2 gold, 3 black, matching the flags set in
    /// ClickCubes.
    /// </summary>
    public ObscuredInt[] IntCube;

    public GameObject[] Cube;
    public GameObject[] PanelCubes;

    public Text TextStartGame;

    /// <summary>
    /// Seconds left in the round. ClickCubes ignores taps while it is zero, so it blocks input
    /// before and after a round.
    /// </summary>
    public ObscuredInt TimeGameCheck;

    public ObscuredInt IOGame;
    public ObscuredFloat IntOchkiCubes;

    private GameObject CheckCubeObject;

    public void SpawnTile()
    {
        float fRandom = Random.Range(0f, 100f);
        float fRandom1 = Random.Range(0f, 100f);
        int index = 0;

        // fRandom1 at or below 25 spawns the black cube. Otherwise fRandom picks the rarity, and
        // Skills[3] and DopUdacha raise both thresholds. With Skills[3] = 100 and DopUdacha = 0,
        // the bounds are 23 and 5.5, so fRandom 50 gives common, 10 gives silver and 4 gives gold.
        if(fRandom1 > 25)
        {
            if (fRandom > 20 + CamObj.Skills[3] * 0.03 + CamObj.DopUdacha)
            {
                index = 0;
            }
            if (fRandom <= 20 + CamObj.Skills[3] * 0.03 + CamObj.DopUdacha && fRandom > 2.5 + CamObj.Skills[3] * 0.03 + CamObj.DopUdacha)
            {
                index = 1;
            }
            if (fRandom <= 2.5 + CamObj.Skills[3] * 0.03 + CamObj.DopUdacha)
            {
                index = 2;
            }
            GameObject GObject = Instantiate(Cube[index]);
            GObject.transform.SetParent(transform);
            GObject.transform.position = new Vector3(Random.Range(-2f, 2f), Random.Range(-2.5f, 2.5f), 5);
            float fGObj = Random.Range(9f, 13f);
            GObject.transform.localScale = new Vector3(fGObj, fGObj, 1);

            // Kept so that a restart can destroy the cube still on screen.
            CheckCubeObject = GObject;
        }
        if (fRandom1 <= 25 )
        {
            GameObject GObject = Instantiate(Cube[3]);
            GObject.transform.SetParent(transform);
            GObject.transform.position = new Vector3(Random.Range(-2f, 2f), Random.Range(-2.5f, 2.5f), 5);
            float fGObj = Random.Range(9f, 13f);
            GObject.transform.localScale = new Vector3(fGObj, fGObj, 1);

            CheckCubeObject = GObject;
        }
    }

    public void FunctionGame(int index)
    {
        if(index == 0)
        {
            StartCoroutine(StartGameCube());
            PanelCubes[0].SetActive(true);
            PanelCubes[1].SetActive(false);
            TextStartGame.enabled = true;
            CamObj.TextIO[0].text = "30 СЕК.";
            TimeGameCheck = 30;
        }
        if(index == 1)
        {
            // A restart clears the leftover cube and the counters and resets the countdown to 3.
            // Resetting CheckDouble allows one more doubling.
            Destroy(CheckCubeObject);
            IntCube[0] = 0;
            IntCube[1] = 0;
            IntCube[2] = 0;
            IntCube[3] = 0;
            
            PanelCubes[2].SetActive(false);
            StartGameCheck = 3;
            TextStartGame.text = "Игра начнется через " + StartGameCheck + " СЕК.";
            StartCoroutine(StartGameCube());
            TextStartGame.enabled = true;
            CamObj.TextIO[0].text = "30 СЕК.";
            TimeGameCheck = 30;
            CamObj.CheckDouble = 0;
            // The ad button is re-enabled here only if its cooldown has already run out.
            if(CamObj.TimerInt[3] <= 0)
            {
                CamObj.GetComponent<Reklama>().icon.SetActive(true);
                CamObj.GetComponent<Reklama>().text.SetActive(false);
                CamObj.GetComponent<Reklama>().YouCheck.interactable = true;
            }
        }
    }

    IEnumerator StartGameCube()
    {
        while (true)
        {
            yield return new WaitForSeconds(1f);
            StartGameCheck--;
            TextStartGame.text = "Игра начнется через " + StartGameCheck + " СЕК.";

            if (StartGameCheck == 0)
            {
                TextStartGame.enabled = false;
                SpawnTile();
                StartCoroutine(TimeGameCorutine());
                StopCoroutine(StartGameCube());
                break;
            }
        }
    }

    IEnumerator TimeGameCorutine()
    {
        while (true)
        {
            yield return new WaitForSeconds(1f);
            TimeGameCheck--;
            CamObj.TextIO[0].text = TimeGameCheck + " СЕК.";

            if(TimeGameCheck == 0)
            {
                RaschetCube();

                StopCoroutine(TimeGameCorutine());
                break;
            }
        }
    }

    public void RaschetCube()
    {
        PanelCubes[2].SetActive(true);
        // Each common cube is worth 0.15, silver 0.3 and gold 0.6, and each black cube takes away
        // 0.5. For example, 20 common, 5 silver, 1 gold and 4 black give 3 + 1.5 + 0.6 − 2 = 3.1
        // shown, and 3 credited after truncation.
        IntOchkiCubes = IntCube[0] * 0.15f + IntCube[1] * 0.3f + IntCube[2] * 0.6f - IntCube[3]*0.5f;
        TextEnd[1].text = IntOchkiCubes.ToString();
        IOGame = (int)IntOchkiCubes;
        TextEnd[2].text = IOGame.ToString();
        CamObj.IO += IOGame;
        // When the stored DonatCheck string equals the fixed value, experience is 1.5 times the
        // points, truncated.
        if(ObscuredPrefs.GetString("DonatCheck") == "WEDushiiRak")
        {
            CamObj.MinXP += (int)((int)IOGame*1.5f);
        }
        else
        {
            CamObj.MinXP += IOGame;
        }
        CamObj.CheckXP();
        TextEnd[0].text = "У вас " + CamObj.IO + " ИО";
        CamObj.SaveStringMain();
        CamObj.SaveStringTimer();
    }

    /// <summary>
    /// Sets the 45 or 60 second cooldown, then credits IOGame to IO and experience a second time.
    /// It then doubles IOGame only for display: with 3 points, IO gains 3 more and the panel shows
    /// 6.
    /// </summary>
    public void ReklamaUmnoj()
    {
        if (ObscuredPrefs.GetString("DonatCheck") == "WEDushiiRak")
        {
            CamObj.TimerInt[3] = 45;
        }
        else
        {
            CamObj.TimerInt[3] = 60;
        }
        CamObj.GetComponent<Reklama>().YouText.text = CamObj.TimerInt[3].ToString();
        if (ObscuredPrefs.GetString("DonatCheck") == "WEDushiiRak")
        {
            CamObj.MinXP += (int)((int)IOGame * 1.5f);
        }
        else
        {
            CamObj.MinXP += IOGame;
        }
        CamObj.CheckXP();
        CamObj.IO += IOGame;
        IOGame *= 2;
        TextEnd[0].text = "У вас " + CamObj.IO + " ИО";
        TextEnd[2].text = IOGame.ToString();
        CamObj.SaveStringMain();
        CamObj.SaveStringTimer();
    }

    // Start is called before the first frame update
    void Start()
    {
        CamObj.TextIO[0].text = "У вас " + CamObj.IO + " ИО";
    }

    // Update is called once per frame
    void Update()
    {
        // Counters are refreshed every frame rather than when a cube is tapped.
        TextCube[0].text = IntCube[0].ToString();
        TextCube[1].text = IntCube[1].ToString();
        TextCube[2].text = IntCube[2].ToString();
        TextCube[3].text = IntCube[3].ToString();
    }
}
