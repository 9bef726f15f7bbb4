/*
 * Marks achievement entries as reached and slides the achievements panel in and out. Each entry's
 * required value IntZhach is compared against a counter: the Podpischiki, AllVideo and Prosmotri
 * counters on YOU, or the summed MoneyBiz of the first four elements of BS.BiznesList.
 * CheckDostijenia runs once from Start. A reached entry gets its white background shown and its
 * image switched to the shared Icon sprite. Nothing here hides a background again, so a mark stays
 * until the scene reloads.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections.Generic;
using UnityEngine.UI;

public class DostScript : MonoBehaviour {
	public YoutubeScript YOU; 
	public BiznesScript BS;
	public Sprite Icon;
	public GameObject PanelDostijenia;
	public List<PodpischikiD> DostPod = new List<PodpischikiD>();
	public List<VideoD> DostVid = new List<VideoD>();
	public List<ProsmotriD> DostPros = new List<ProsmotriD>();
	public List<BiznesD> DostBiz = new List<BiznesD>();

	// Use this for initialization
	void Start () {
		CheckDostijenia();
	}
	/// <summary>
	/// Index 0 moves the panel to the origin and index 1 moves it 4200 units down. Any other index
	/// leaves the panel where it is.
	/// </summary>
	public void OPCLDost (int index) {
		if (index == 0) {
			PanelDostijenia.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
		} 
		if (index == 1) {
			
			PanelDostijenia.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -4200);
		} 
	}
	/// <summary>
	/// Every loop uses &gt;=, so a counter equal to the threshold counts: Podpischiki 1000 against
	/// IntZhach 1000 marks that entry. Values that change later are only reflected when this method
	/// runs again.
	/// </summary>
	public void  CheckDostijenia () {
		for (int i = 0; i != DostPod.Count; i++) {
			if (YOU.Podpischiki>=DostPod[i].IntZhach){
				DostPod[i].FonWhite.SetActive(true);
				DostPod[i].ImageIcon.sprite = Icon;
			}
		} 
		for (int i = 0; i != DostVid.Count; i++) {
			if (YOU.AllVideo>=DostVid[i].IntZhach){
				DostVid[i].FonWhite.SetActive(true);
				DostVid[i].ImageIcon.sprite = Icon;
			}
		} 
		for (int i = 0; i != DostPros.Count; i++) {
			if (YOU.Prosmotri>=DostPros[i].IntZhach){
				DostPros[i].FonWhite.SetActive(true);
				DostPros[i].ImageIcon.sprite = Icon;
			}
		} 
		for (int i = 0; i != DostBiz.Count; i++) {
			// The four-element sum is recomputed for every entry. BiznesList must have at least
			// four elements or the indexing throws.
			if (BS.BiznesList[0].MoneyBiz+BS.BiznesList[1].MoneyBiz+BS.BiznesList[2].MoneyBiz+BS.BiznesList[3].MoneyBiz>=DostBiz[i].IntZhach){
				DostBiz[i].FonWhite.SetActive(true);
				DostBiz[i].ImageIcon.sprite = Icon;
			}
		} 
	}

}
/// <summary>
/// One achievement row for the subscriber counter. VideoD, ProsmotriD and BiznesD repeat the same
/// four fields for their own counters, and only ImageIcon, FonWhite and IntZhach are read by
/// CheckDostijenia.
/// </summary>
[System.Serializable]
public class PodpischikiD{
	[Space]
	[Tooltip("Название достижения")]
	public string NameGame;
	[Space]
	[Tooltip("Картнка")]
	public UnityEngine.UI.Image ImageIcon;
	[Space]
	[Tooltip("Белый фон")]
	public GameObject FonWhite;
	[Space]
	[Tooltip("Значение которое нужно")]
	public ObscuredInt IntZhach;
}
[System.Serializable]
public class VideoD{
	[Space]
	[Tooltip("Название достижения")]
	public string NameGame;
	[Space]
	[Tooltip("Картнка")]
	public UnityEngine.UI.Image ImageIcon;
	[Space]
	[Tooltip("Белый фон")]
	public GameObject FonWhite;
	[Space]
	[Tooltip("Значение которое нужно")]
	public ObscuredInt IntZhach;
}
[System.Serializable]
public class ProsmotriD{
	[Space]
	[Tooltip("Название достижения")]
	public string NameGame;
	[Space]
	[Tooltip("Картнка")]
	public UnityEngine.UI.Image ImageIcon;
	[Space]
	[Tooltip("Белый фон")]
	public GameObject FonWhite;
	[Space]
	[Tooltip("Значение которое нужно")]
	public ObscuredInt IntZhach;
}
[System.Serializable]
public class BiznesD{
	[Space]
	[Tooltip("Название достижения")]
	public string NameGame;
	[Space]
	[Tooltip("Картнка")]
	public UnityEngine.UI.Image ImageIcon;
	[Space]
	[Tooltip("Белый фон")]
	public GameObject FonWhite;
	[Space]
	[Tooltip("Значение которое нужно")]
	public ObscuredInt IntZhach;
}
