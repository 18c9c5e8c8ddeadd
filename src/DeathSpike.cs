using UnityEngine;
using System.Collections;

/// <summary>
/// Spike trap: kills the hero on contact, shows blood, then brings him back at the start with
/// smoke. IsDead tells the enemies that the hero lies on the spikes.
/// </summary>
public class DeathSpike : MonoBehaviour {

    public static bool IsDead;

    GameObject Blood;
    GameObject Smoke;

    void Start() {
        Blood = (GameObject)Resources.Load("Blood", typeof(GameObject));
        Smoke = (GameObject)Resources.Load("Smoke", typeof(GameObject));
    }

    IEnumerator OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            IsDead = true;
            GameManager.DieCount += 1;
            MusicManager.DeathSounds();
            GameObject blood = (GameObject)Instantiate(Blood);
            blood.transform.position = other.transform.position;
            Destroy(other.gameObject);

            yield return new WaitForSeconds(1);
            Destroy(blood);

            GameManager.Scale = 1f;
            MusicManager.Appear();
            // Direction 0 holds the new hero still during the smoke; his Awake clears IsDead.
            GameManager.direction = 0;

            InitHero.HeroGenerator(SpawnType.StartLocation);
            GameObject smoke = (GameObject)Instantiate(Smoke);
            smoke.transform.position = InitHero.startPos;
            yield return new WaitForSeconds(0.9f);
            Destroy(smoke);
            GameManager.direction = 1;
        }
    }
}
