/*
 * From Start onward, the object named Fire is switched off and on forever: hidden after three
 * seconds, shown again three seconds later, in a six-second cycle.
 */
using UnityEngine;
using System.Collections;

public class DeathFire : MonoBehaviour {

	Vector2 vector2;
	GameObject Smoke;
	GameObject NewFire;
	GameObject Fire;
	Vector2 HeroPos;

	// Use this for initialization
	void Start () {
		Fire = GameObject.Find("Fire");
		StartCoroutine("CreateFire");
	}
	
	IEnumerator CreateFire()
	{
		while (true)
		{
			yield return new WaitForSeconds(3f);
			Fire.SetActive(false);
			yield return new WaitForSeconds(3f);
			Fire.SetActive(true);
		}
	}
	
}
