/*
 * This script drives the player hero. Each frame it moves the hero sideways in
 * GameManager.direction and casts rays left, right and down to find enemies, cubes and ground.
 * Results go out through static flags such as the enemy flags, HeroJump, OnJump and speedPos,
 * which EnemyController and other scripts read. Update computes the hits and CubeBlocksJump, then
 * starts the Jump coroutine. Jump uses those values in the same frame to decide whether a click
 * jumps, whether the hero has landed, and whether run or air speed applies. Touching Fire runs
 * Wait, which destroys the hero and has InitHero spawn a new one.
 */
using UnityEngine;
using System.Collections;

public class HeroController : MonoBehaviour {

	private float time;
	private float posY;
	private float distance;
	public Animator anim;
	public float speed = 7f;
	/// <summary>
	/// Reach used for both the ground test and side-wall contact.
	/// </summary>
	private float distanceRay = 1.2f;
	private float jumpSpeed = 4f;
	private float nonJumpSpeed = 7f;
	private float DownDistance = 100000f;

	public static float gravity = 2f;
	public static float speedPos;

	private RaycastHit2D hitLeft;
	private RaycastHit2D hitRight;
	private RaycastHit2D hitDown;

	public static bool play;
	public static bool jumpLocked;
	public static bool enemySpottedRight;
	public static bool enemySpottedLeft;
	public static bool enemyBackRight;
	public static bool enemyBackLeft;
	public static bool OnJump;
	public static bool HeroJump;
	public static bool win;

	private GameObject Ground;
	private GameObject Blood;
	private GameObject Smoke;

	private bool CubeBlocksJump;
	private bool Dying;
	private bool RunOrJumpMusic;

	// The hero stands on the ground when the down ray meets a collider within distanceRay.
	private bool Grounded { get { return hitDown.collider != null && hitDown.distance <= distanceRay; } }
	
	void Awake()
	{
		// Each new hero clears the static dead flag, so enemies resume reacting after a respawn.
		DeathSpike.IsDead = false;
		gameObject.GetComponent<SpriteRenderer>().sortingOrder = 3;
	}
	
	// Use this for initialization
	void Start () {
		jumpLocked = false;
		Blood = Resources.Load("Blood", typeof(GameObject)) as GameObject;
		Ground = GameObject.FindGameObjectWithTag("Start");
		Smoke = Resources.Load("Smoke", typeof(GameObject)) as GameObject;
		Music();
		Vector3 theScale = transform.localScale;
		// GameManager.Scale keeps the sprite size and only flips it when Scale is -1. This carries
		// facing into a new hero.
		theScale.x *= GameManager.Scale;
		transform.localScale = theScale;
	}
	
	void Music() {
		// Run music starts only for a living hero on the ground.
		if(OnJump == false && Dying == false) {
			MusicManager.RunMusic();
		}
	}
	
	IEnumerator Appear()
	{
		anim.SetBool("DeathSmoke", true);
		yield return new WaitForSeconds(0.8f);
		anim.SetBool("DeathSmoke", false);
	}

	// Update is called once per frame
	void Update () {

		// gravity is static and is reapplied every frame, so a change from elsewhere takes effect
		// on the next frame.
		GetComponent<Rigidbody2D>().gravityScale = gravity;


		// Dying is set during the death sequence; the hero stops running then.
		if(Dying == false) {
			transform.Translate(Vector2.right * Time.deltaTime * speed * GameManager.direction);
		}


		//Блок ориентации для камеры
		if(transform.localScale.x > 0){
			GameManager.Scale = 1;
		}
		else{
			GameManager.Scale = -1;
		}

		speedPos = speed;
		
		Debug.DrawRay(transform.position, -Vector2.right - Vector2.up);
		hitLeft = Physics2D.Raycast(transform.position, -Vector2.right, Mathf.Infinity);
		hitRight = Physics2D.Raycast(transform.position, Vector2.right, Mathf.Infinity);
		hitDown = Physics2D.Raycast(transform.position, -Vector2.up, Mathf.Infinity);
		Vector3 down = new Vector3(0, -distanceRay, 0);
		Debug.DrawLine(transform.position, transform.position + down, Color.red);

		// Each of the four tests looks for an enemy within 10 units on one side and compares it
		// with Orien. On the right ray, Orien Left means the enemy faces the hero (spotted), and
		// Orien Right means it faces away (back). For example, an enemy 6 units to the right that
		// faces right sets enemyBackRight.
		if(hitRight.distance <= 10 && hitRight.collider != null && (hitRight.collider.tag == "Enemy") && EnemyController.Orien == "Left") {
			enemySpottedRight = true;
		}
		else {
			enemySpottedRight = false;
		}

		if(hitLeft.distance <= 10 && hitLeft.collider != null && (hitLeft.collider.tag == "Enemy") && EnemyController.Orien == "Right") {
			enemySpottedLeft = true;
		}
		else {
			enemySpottedLeft = false;
		}

		if(hitRight.distance <= 10 && hitRight.collider != null && (hitRight.collider.tag == "Enemy") && EnemyController.Orien == "Right") {
			enemyBackRight = true;
		}
		else {
			enemyBackRight = false;
		}

		if(hitLeft.distance <= 10 && hitLeft.collider != null && (hitLeft.collider.tag == "Enemy") && EnemyController.Orien == "Left") {
			enemyBackLeft = true;
		}
		else {
			enemyBackLeft = false;
		}


		// The jump is blocked only when some ray hits a Cube, a side hit lies within distanceRay,
		// and the hero is airborne.
		if ((hitRight.collider != null && hitRight.collider.tag == "Cube") || (hitLeft.collider != null && hitLeft.collider.tag == "Cube") || (hitDown.collider != null && hitDown.collider.tag == "Cube")){
			if (hitRight.distance <= distanceRay || hitLeft.distance <= distanceRay){
				// Next to a cube in the air he cannot jump.
				if (!Grounded) {
					CubeBlocksJump = true;
				}
				else {
					CubeBlocksJump = false;
				}
			}
			else {
				CubeBlocksJump = false;
			}
		}
		else {
			CubeBlocksJump = false;
		}
		 
		time = Time.time;
		// The coroutine starts anew every frame. Most runs finish at once, and only the lock
		// branch lasts 0.2 s.
		StartCoroutine("Jump");
	}


	IEnumerator Jump()
	{
		// A jump is allowed when the hero is grounded or touching a wall on either side within 1.2
		// units, which permits wall jumps.
		if (hitRight.distance <= distanceRay || hitLeft.distance <= distanceRay || Grounded)  {

			if(CubeBlocksJump == false && jumpLocked == false) {

				if (Input.GetKeyDown(KeyCode.Mouse0))
				{
					HeroJump = true;
					MusicManager.track1.volume = 0;
					MusicManager.JumpMusic();
					OnJump = true;
					anim.SetBool("OnJump", OnJump);
					// Vertical velocity is zeroed before the impulse, so a jump's height does not
					// depend on a fall in progress.
					GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, 0);
					GetComponent<Rigidbody2D>().AddForce(Vector3.up * 5.5f, ForceMode2D.Impulse);
					if(hitLeft.distance > 1 || hitRight.distance > 1) {	
						// jumpLocked blocks another jump for 0.2 s when the wall is further than 1
						// unit.
						jumpLocked = true;
						yield return new WaitForSeconds(0.2f);
						jumpLocked = false;
					}
				}

				// On landing, the jump flags reset and the run track volume returns to full.
				if (Grounded)
				{
					HeroJump = false;
					MusicManager.track1.volume = 1;
					OnJump = false;
					anim.SetBool("OnJump", OnJump);
				}

				if (Input.GetKeyDown(KeyCode.Mouse0)) {
					MusicManager.track1.volume = 0;
				}
			}
			else {
				OnJump = true;
				anim.SetBool("OnJump", OnJump);
			}
		}
		else {
			OnJump = true;
			anim.SetBool("OnJump", OnJump);
		}

		// The sign of speed keeps the current direction, and only its size changes. For example,
		// -7 while airborne becomes -4, and +4 on the ground becomes +7.
		if(OnJump == false) {
			if(speed > 0){
				speed = nonJumpSpeed;
			}
			else {
				speed = nonJumpSpeed * -1;
			}
			
		}
		else {
			if(speed > 0){
				speed = jumpSpeed;
			}
			else {
				speed = jumpSpeed * -1;
			}
		}
	}

	IEnumerator SpeedChange ()
	{

		print(speed);
		yield return new WaitForSeconds(0.9f);
		// speed is reversed 0.9 s after the start, and its value is logged before and after.
		speed = speed * -1;
		print("Change speed!");
		print(speed);
	}

	IEnumerator Wait()
	{
		anim.SetBool("DeathSmoke", true);
		yield return new WaitForSeconds(0.1f);
		// The hero shrinks and stops moving, while Dying halts translation in Update and blocks
		// run music.
		gameObject.transform.localScale = new Vector3(0.5f,0.5f,0f);
		Dying = true;
		speed = 0;
		yield return new WaitForSeconds(0.9f);
		// Unity destroys the object at the end of the frame, so the reset and respawn calls below
		// still run.
		Destroy(gameObject);
		GameManager.direction = 1;
		GameManager.Scale = 1;
		InitHero.HeroGenerator(SpawnType.StartLocation);
	}

	void OnCollisionEnter2D(Collision2D coll)
    {
		if (coll.gameObject.tag == "GameController"){
			// speed and the x scale flip together, and speedPos is updated at once so readers see
			// the new direction this frame.
			speed = speed * -1;
			Vector3 theScale = transform.localScale;
			theScale.x *= -1;
			transform.localScale = theScale;
			speedPos = speed;
		}
		if (coll.gameObject.tag == "Fire") {
			StartCoroutine("Wait");
		}
    }
}
