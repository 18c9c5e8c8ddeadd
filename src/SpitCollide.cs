/*
 * Hides a spit projectile while it overlaps an object tagged GameController or Start and shows it
 * again when it leaves, but only while SpitDeath.Vis is false.
 */
using UnityEngine;

public class SpitCollide : MonoBehaviour {

    // Use this for initialization
    void Start() {
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "GameController" || other.gameObject.tag == "Start")
        {
            // Vis is static, so one flag, set in SpitDeath.Start, governs every projectile.
            if (SpitDeath.Vis == false)
            {
                GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
            }
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == "GameController" || other.gameObject.tag == "Start")
        {
            if (SpitDeath.Vis == false)
            {
                GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
            }
        }
    }
    // Update is called once per frame
    void Update() {
    }
}
