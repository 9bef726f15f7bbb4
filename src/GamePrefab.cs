/*
 * Shop list item: BuyItem writes this item's ID and CheckButton into the ShopScript on the object
 * named "Shop", then calls BuyGame(0) there. MCamera is only found in Start, so BuyItem relies on
 * Start having run first.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;

public class GamePrefab : MonoBehaviour {
	public GameObject MCamera;
	public ObscuredInt ID;
	public ObscuredInt CheckButton;
	public Image Icon;
	public Text Name;
	public Text Price;
	public Text Bonus; 
	// Use this for initialization
	void Start () {
		MCamera = GameObject.Find ("Shop");
	}
	public void BuyItem () {
		MCamera.GetComponent<ShopScript> ().InfoID = ID;
		MCamera.GetComponent<ShopScript> ().InfoButtonInt = CheckButton;
		MCamera.GetComponent<ShopScript> ().BuyGame (0);
	}
}
