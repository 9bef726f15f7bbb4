/*
 * Holds a button, its Text and two objects that scene builders set.
 */
using UnityEngine;
using UnityEngine.UI;

public class Reklama : MonoBehaviour {
	public Button YouCheck;
	public Text YouText;
	public GameObject icon;
	public GameObject text;
}
