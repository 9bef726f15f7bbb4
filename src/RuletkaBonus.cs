/*
 * ItemBonus holds one roulette tile's amounts and visuals, and Scroll moves the strip each frame
 * by OpenBonus.ScrollSpeed units per second.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemBonus : MonoBehaviour {
    public Text BonusText;
    public Image Icon;
    public int Money;
    public int OH;
    public int IO;  
}


public class Scroll : MonoBehaviour
{
    public OpenBonus cs;
    void Update()
    {
       transform.Translate(new Vector2(cs.ScrollSpeed, 0) * Time.deltaTime); 
    }
}
