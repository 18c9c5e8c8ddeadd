/*
 * When the player collides with this cube, it plays the break animation and sound, then destroys
 * itself one second later.
 */
using UnityEngine;
using System.Collections;

public class BrokenCubes : MonoBehaviour {

	public Animator anim;

	IEnumerator OnCollisionEnter2D(Collision2D coll)
    {
		if (coll.gameObject.tag == "Player"){
			anim.SetBool("Destroy", true);
			MusicManager.BrokeCube();
			yield return new WaitForSeconds(1);
			Destroy(this.gameObject);
		}
	}
}
