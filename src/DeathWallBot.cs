/*
 * Objects tagged DeathBot are treated like the DeathTag wall, but DoSome gives them negative
 * gravity so they move upward. Every five seconds they are returned to their saved positions and
 * frozen, until DoSome2 sets stop.
 */
using UnityEngine;
using System.Collections;

public class DeathWallBot : MonoBehaviour, IButtonWork
{

	private GameObject[] DeathCube;
	private Vector2[] Pos;
	private bool stop;

	void Start ()
	{

		DeathCube = GameObject.FindGameObjectsWithTag ("DeathBot");
		Pos = new Vector2[DeathCube.Length];
		for (int i = 0; i < DeathCube.Length; i++) {
			DeathCube [i].transform.rigidbody2D.gravityScale = 0;
			Pos [i] = DeathCube [i].transform.localPosition;
		}
	}
	
	void Update ()
	{
		if (stop == true)
			StopCoroutine ("SetUnActive");
	}
	
	#region IButtonWork implementation
	public void DoSome ()
	{
		for (int i = 0; i < DeathCube.Length; i++) {
			// A gravity scale of -1 pulls the bodies up with the same strength that 1 pulls them
			// down.
			DeathCube [i].transform.rigidbody2D.gravityScale = -1;
		}


		
		StartCoroutine ("SetUnActive");
	}

	public void DoSome2 ()
	{
		stop = true;

	}
	#endregion
	
	
	
	public IEnumerator SetUnActive ()
	{
		while (!stop) {
			yield return new WaitForSeconds (5f);
			for (int i = 0; i < DeathCube.Length; i++) {
				DeathCube [i].transform.rigidbody2D.gravityScale = 0;
				DeathCube [i].transform.localPosition = Pos [i];
			}
		}

	}
}
