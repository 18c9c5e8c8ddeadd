/*
 * Every object tagged DeathTag is held still at its start position. When a button calls DoSome,
 * they fall under normal gravity, and every five seconds they are put back and frozen. This
 * repeats until DoSome2 sets stop, and Update then halts the cycle.
 */
using UnityEngine;
using System.Collections;

public class DeathWall : MonoBehaviour, IButtonWork
{

	private GameObject[] DeathCube;
	private Vector2[] Pos;
	private bool stop;
	private bool stopCor;

	void Start ()
	{

		DeathCube = GameObject.FindGameObjectsWithTag ("DeathTag");
		Pos = new Vector2[DeathCube.Length];
		for (int i = 0; i < DeathCube.Length; i++) {
			DeathCube [i].transform.rigidbody2D.gravityScale = 0;
			// Start positions are stored by index, so Pos[i] always belongs to DeathCube[i] in the
			// later reset.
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
			DeathCube [i].transform.rigidbody2D.gravityScale = 1;
		}

		StartCoroutine ("SetUnActive");
	}

	public void DoSome2 ()
	{
		stop = true;
	}
	#endregion



	public IEnumerator SetUnActive()
	{
		while (!stop) {
			yield return new WaitForSeconds (5f);
			for (int i = 0; i < DeathCube.Length; i++) {
				// Gravity is zeroed before the cubes are moved back, so they stay at their start
				// positions until the next DoSome.
				DeathCube [i].transform.rigidbody2D.gravityScale = 0;
				DeathCube [i].transform.localPosition = Pos [i];
			}
		}
	}
}
