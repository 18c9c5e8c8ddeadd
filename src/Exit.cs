/*
 * Ends a level when the player touches the exit: stops the timer and music, freezes and spins the
 * hero, then saves the level and loads the MenuLevels scene. ExitLvl runs the same timer and music
 * shutdown with a plain 1.6 s delay instead of the spin.
 */
using UnityEngine;
using System.Collections;

public class Exit : MonoBehaviour {

    GameObject Menu;
    GameObject EventSystem;
	IEnumerator ExitLvl() {
        ScoreManager.Pause = false;
        GameManager.TimerEnd = true;
        MusicManager.track1.volume = 0;
        MusicManager.Exit();
        yield return new WaitForSeconds(1.6f);
        Application.LoadLevel("MenuLevels");
        StopAllCoroutines();
    }

    IEnumerator OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "Player")
        {
            HeroController.win = true;
            HeroController.jumpLocked = true;
            ScoreManager.Pause = false;
            GameManager.TimerEnd = true;
            MusicManager.track1.volume = 0;
            MusicManager.Exit();
            HeroController.gravity = 0;
            // Lerp with t = 1 returns the exit position itself, so the hero snaps onto the exit.
            coll.gameObject.transform.position = Vector3.Lerp(coll.gameObject.transform.position, gameObject.transform.position, 1f);
            coll.gameObject.rigidbody2D.velocity = Vector2.zero;
            GameManager.direction = 0;
            // 17 turns of 50 degrees, 0.1 s apart, give 850 degrees over about 1.7 s.
            for (int i = 0; i < 17; i++)
            {
                coll.gameObject.transform.Rotate(Vector3.back * 50);
                yield return new WaitForSeconds(0.1f);
            }

            Destroy(coll.gameObject);
            HeroController.jumpLocked = false;
            GameManager.world.SaveLvl();
            Application.LoadLevel("MenuLevels");
            HeroController.gravity = 2;
            gameObject.GetComponent<Exit>().StopAllCoroutines();
        }
    }
    
}
