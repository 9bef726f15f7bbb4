/*
 * Keeps a running total, AllMoney, saved as a decimal string under "SaveDirect". NachislenieDeneg
 * adds MoneyVideo[index] to it and to MS.Money, and index 0 also increments YOU.DirectCheck.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class DirectScript : MonoBehaviour {
	public MainScript MS;
	public YoutubeScript YOU;
	[Tooltip("Деньги за видео: 0 - первые десять, 1 - после")]
	public ObscuredInt[] MoneyVideo;
	public ObscuredLong AllMoney;
	void Awake () {
		if (ObscuredPrefs.GetString ("SaveDirect")!=string.Empty){
			AllMoney = long.Parse (ObscuredPrefs.GetString ("SaveDirect"));
		}
	}
	public void NachislenieDeneg (int index) {
		MS.Money += MoneyVideo[index];
		AllMoney += MoneyVideo[index];
		if (index == 0) {
			YOU.DirectCheck++;
		}
	}
	public void SaveStringDirect () {
		ObscuredPrefs.SetString ("SaveDirect", AllMoney.ToString ());
	}
}
