/*
 * When the player enters this saw's trigger, a death is counted and the saw swaps to a bloodied
 * sprite drawn above its base order. Blood is left at the hero's position and the hero is
 * destroyed. After a second the blood is removed, and a new hero spawns at the start under a smoke
 * puff with GameManager.direction held at 0. Movement resumes after 0.9 s, and then the saw sprite
 * fades out.
 */
using UnityEngine;
using System.Collections;

public class SawBot : MonoBehaviour {

	private int baseSortingOrder = 2;

	private GameObject Saw1;
	private GameObject Blood;
	private GameObject Smoke;

	private float alpha = 1f;
	
	void Start () {
		Saw1 = GameObject.Find("Saw");
		Blood = Resources.Load("Blood", typeof(GameObject)) as GameObject;
		Smoke = Resources.Load("Smoke", typeof(GameObject)) as GameObject;
	}
	
	IEnumerator OnTriggerEnter2D(Collider2D other)
	{
		//if you hit a player:
		if (other.gameObject.tag == "Player"){
			GameManager.DieCount ++;
			MusicManager.DeathSounds();
			GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/BloodSawBot");
			GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,1f);
			// Drawing one above its base order keeps the bloodied saw over neighbouring sprites.
			GetComponent<SpriteRenderer>().sortingOrder = baseSortingOrder + 1;

			GameObject blood;
			blood = Instantiate(Blood) as GameObject;
			blood.transform.position = other.transform.position;
			
			//Destroy hero
			Destroy(other.gameObject);

			//Create new Hero
			yield return new WaitForSeconds(1);
			Destroy(blood);
			GameManager.Scale = 1;

			MusicManager.Appear();

			// With direction 0, the new hero does not move while the smoke plays.
			GameManager.direction = 0;
			InitHero.HeroGenerator(SpawnType.StartLocation);


			GameObject smoke;
			smoke = Instantiate(Smoke) as GameObject;
			smoke.transform.position = InitHero.startPos;
			yield return new WaitForSeconds(0.9f);
			Destroy(smoke);
			GameManager.direction = 1;
			// Alpha drops by 0.1 every 0.2 s, about ten steps or two seconds. The field is then
			// reset to 1, and the next hit makes the colour opaque again before fading.
			while (alpha > 0)
			{
				alpha -= 0.1f;
				GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,alpha);
				yield return new WaitForSeconds(0.2f);
			}
			alpha = 1;
		}
	}
}
