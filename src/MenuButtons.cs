/*
 * Animates the menu's play button. Each physics step slides btn_Play left at butSpeed units per
 * second until this object touches something tagged GameController. Meanwhile a coroutine gives
 * the label a random dark colour every half second.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MenuButtons : MonoBehaviour
{
    private const float he = 24;
    private const float widthFact = 30.01f;
    private float width;
    private float height;
    public static float koef, widt;

    GameObject Btn,Coll;
    float butSpeed = 2;
	private ScoreManager score;
 
	void Awake()
	{
    width = Screen.width;
    height = Screen.height;
    // Screen aspect ratio: 1920x1080 gives koef 1.78 and widt about 42.7.
    koef = width/height;
    widt = koef*he;
  }
  void Start ()
	{
        Btn = GameObject.Find("btn_Play");
        StartCoroutine("ChangeColor");
	}
	

	void FixedUpdate () 
	{
        Btn.transform.Translate(Vector2.right * -1 * Time.fixedDeltaTime * butSpeed);
	}

    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "GameController")
        {
            butSpeed = 0;
        }
    }

    IEnumerator ChangeColor()
    {
        while (true)
        {
            Btn.GetComponentInChildren<UILabel>().color = new Color(Random.Range(0f, 0.5f), Random.Range(0f, 0.5f), Random.Range(0f, 0.5f), 1f);
            yield return new WaitForSeconds(0.5f);
        }
    }
        
}
