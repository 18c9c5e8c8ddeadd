/*
 * At start, this object's sprite and the object named Grass are tinted with one colour picked at
 * random from six, so both always match.
 */
using UnityEngine;

public class ChahgeBG : MonoBehaviour {

	private Color32[] BgColor = new Color32 [6];
	private GameObject Grass;
	private int colorIndex;
	
	void Start () {
		Grass = GameObject.Find("Grass");
		BgColor[0] = new Color32(34,13,232,255);	//Синий цвет
		BgColor[1] = new Color32(137,13,84,255);	//Бардовый цвет
		BgColor[2] = new Color32(255,255,255,255);	//Белый цвет
		BgColor[3] = new Color32(255,62,244,255);	//Розовый цвет
		BgColor[4] = new Color32(62,255,255,255);	//Голубой цвет
		BgColor[5] = new Color32(255,255,255,255);	//Белый цвет



		// The integer form of Random.Range excludes the upper bound, so the index runs 0 to 5 and
		// can hit every slot.
		colorIndex = Random.Range (0,6);
		GetComponent<SpriteRenderer>().color = BgColor [colorIndex];
		Grass.GetComponent<SpriteRenderer>().color = BgColor [colorIndex];
	}
}
