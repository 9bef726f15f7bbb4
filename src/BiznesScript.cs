/*
 * Persists BiznesList through ObscuredPrefs under "SaveBiznes" as one comma-separated string with
 * two numbers per entry. Awake reads it back into the existing entries, and SaveStringBiznes
 * rebuilds it from them.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections.Generic;

public class BiznesScript : MonoBehaviour {
	public List<Biznes> BiznesList = new List<Biznes>();
//---Сохранение\Загрузка
	private string SaveOneStringBiznes;
	private string[] LoadBiznes;
	void Awake () {
		if (ObscuredPrefs.GetString ("SaveBiznes")!=string.Empty){
			SaveOneStringBiznes = ObscuredPrefs.GetString ("SaveBiznes");
			LoadBiznes = SaveOneStringBiznes.Split (","[0]);
			// The loop stops at whichever runs out first. A saved "10,1,0,0," splits into five
			// parts, the trailing empty one included, so only entries 0 and 1 are filled.
			for (int i = 0; i != BiznesList.Count && i * 2 + 1 < LoadBiznes.Length; i++) {
				BiznesList[i].MoneyBiz = int.Parse (LoadBiznes [i * 2]);
				BiznesList[i].CheckBuy = int.Parse (LoadBiznes [i * 2 + 1]);
			}
		}
	}
	public void SaveStringBiznes () {
		SaveOneStringBiznes = null; //Очищаем String
		for (int i = 0; i != BiznesList.Count; i++) {
			SaveOneStringBiznes += BiznesList[i].MoneyBiz + "," + BiznesList[i].CheckBuy + ",";
		}
		ObscuredPrefs.SetString ("SaveBiznes", SaveOneStringBiznes);
	}
}
[System.Serializable]
public class Biznes{
	[Tooltip("Доход в минуту")] public ObscuredInt MoneyBiz;
	[Tooltip("Куплен (1)")] public ObscuredInt CheckBuy;
}
