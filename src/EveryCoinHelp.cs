/*
 * Counts a star on player contact: plays the star sound, waits a frame, destroys this object and
 * increments GameManager.StarsNumber.
 */
using UnityEngine;
using System.Collections;

public class EveryCoinHelp : MonoBehaviour {
    public static int Score = 0;

    IEnumerator OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            MusicManager.NewStar();
            yield return new WaitForSeconds(0);
            Destroy(gameObject,0f);
            GameManager.StarsNumber++;  
        }
    }
}
