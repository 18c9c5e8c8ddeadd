/*
 * Kills the hero when it touches this saw, shows blood, respawns the hero at the start point, then
 * fades the saw out. The steps run as one coroutine: about 1 s of blood, 0.9 s of smoke at
 * InitHero.startPos, then a fade of roughly 2 s.
 */
using UnityEngine;
using System.Collections;

public class SawLeft : MonoBehaviour {

    GameObject Saw1;
    GameObject Blood;
    GameObject Smoke;
    float alpha = 1;
    int baseSortingOrder = 2;
    void Start() {
        Saw1 = GameObject.Find("Saw");
        Blood = (GameObject)Resources.Load("Blood", typeof(GameObject));
        Smoke = (GameObject)Resources.Load("Smoke", typeof(GameObject));
    }

    IEnumerator OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            GameManager.DieCount += 1;
            MusicManager.DeathSounds();
            // Swaps in the bloodied sprite at full opacity and draws it one layer above
            // baseSortingOrder, at 3.
            gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/BloodSawLeft");
            gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
            gameObject.GetComponent<SpriteRenderer>().sortingOrder = baseSortingOrder+1;
            GameObject blood = (GameObject)Instantiate(Blood);
            blood.transform.position = other.transform.position;
            Destroy(other.gameObject);

            yield return new WaitForSeconds(1);
            Destroy(blood);

            GameManager.Scale = 1f;
            MusicManager.Appear();
            // direction is 0 while the hero respawns under the smoke, and it is set back to 1 once
            // the smoke is gone.
            GameManager.direction = 0;
            
            InitHero.HeroGenerator(SpawnType.StartLocation);
            GameObject smoke = (GameObject)Instantiate(Smoke);
            smoke.transform.position = InitHero.startPos;
            yield return new WaitForSeconds(0.9f);
            Destroy(smoke);
            GameManager.direction = 1;
            while(alpha > 0)
            {
                alpha = alpha - 0.1f;
                gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, alpha);
                yield return new WaitForSeconds(0.2f);
            }
            alpha = 1;
        }
    }
}
