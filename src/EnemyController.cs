/*
 * An enemy walks sideways each frame and reacts to static flags set by HeroController. It speeds
 * up and attacks when the hero sees it facing him, turns toward the hero when the hero is behind
 * it, and hops on a cooldown while the hero jumps. Its facing, taken from the sign of its x scale,
 * is published in Orien, which the hero's raycasts read back. The two scripts therefore feed each
 * other every frame.
 */
using UnityEngine;

public class EnemyController : MonoBehaviour {

	/// <summary>
	/// Static, so it holds the Die value of whichever enemy ran Start last.
	/// </summary>
	public static bool CanDie;

	public float speedVec;
	private float posY;
	public float Speed;
	public float Scale;
	public float MoveSpeed = 3;			//Скорость обычного движения
	public float AttackSpeed = 10; 		//Скорость атакующего движения

	private GameObject Blood;

	private RaycastHit2D hitLeft;
	private RaycastHit2D hitRight;
	private RaycastHit2D hitDown;
	
	private float jumpTimer;
	private float cooldownTimer;
	public Animator anim;
	
	/// <summary>
	/// Static and written every frame, so with several enemies it holds the facing of the last one
	/// updated.
	/// </summary>
	public static string Orien;
	private bool CanJump;
	public bool Jump;
	public bool Die;

	private Vector3 theScale;

	// Use this for initialization
	void Start() {
		Blood = Resources.Load("Blood", typeof(GameObject)) as GameObject;
		posY = transform.position.y;
		Speed = MoveSpeed;
		speedVec = 1;
		theScale = transform.localScale;
		CanDie = Die;
}

	void Update (){
		

		// jumpTimer grows only while a hop is applied. At 0.5 s hopping is disabled and the timer
		// returns to 0. While it is 0, cooldownTimer counts up and re-enables hopping after 1 s.
		// For example, a hero jump gives about 0.5 s of hops followed by 1 s of rest.
		if (jumpTimer >= 0.5f) {
			CanJump = false;
			jumpTimer = 0f;		
		}
		if (jumpTimer == 0f) {
			cooldownTimer += Time.deltaTime;
			if (cooldownTimer >= 1) {
				cooldownTimer = 0f;
				CanJump = true;
			}		
		}

		if (HeroController.HeroJump && CanJump && (Jump)) {
			jumpTimer += Time.deltaTime;
			Speed = MoveSpeed;
			anim.SetBool("Jump", true);
			// Clearing vertical velocity before the impulse makes every hop the same height,
			// whatever the enemy was doing.
			GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, 0);
            GetComponent<Rigidbody2D>().AddForce(Vector3.up * 1.0f, ForceMode2D.Impulse);
		}
		else {
			anim.SetBool("Jump", false);
		}
		Scale = gameObject.transform.localScale.x;


		//Ориентация
		if (Scale > 0){
			Orien = "Right";
		}
		else {
			Orien = "Left";
		}


		//Рейкасты
		transform.Translate(Vector2.right * Time.deltaTime * Speed * speedVec);
		hitLeft = Physics2D.Raycast(transform.position, -Vector2.right, Mathf.Infinity);
        hitRight = Physics2D.Raycast(transform.position, Vector2.right, Mathf.Infinity);
		hitDown = Physics2D.Raycast(transform.position, -Vector2.up, Mathf.Infinity);


		// Once the hero is dead, the enemy drops the attack state and walks at normal speed.
		if(DeathSpike.IsDead == false) {
			if(HeroController.enemySpottedRight == true) {
				MusicManager.Enemy();
				Speed = AttackSpeed;
				anim.SetBool("Attack", true);
			}
			if(HeroController.enemySpottedLeft == true) {
				MusicManager.Enemy();
				Speed = AttackSpeed;
				anim.SetBool("Attack", true);
			}
			
			
			if(HeroController.enemySpottedLeft == false && HeroController.enemySpottedRight == false) {
				anim.SetBool("Attack", false);
				Speed = MoveSpeed;
			}
	
			if(HeroController.enemyBackLeft == true) {
				MusicManager.Enemy();
				speedVec = 1;
				// The scale sign and speedVec are set together, so the sprite faces the way it
				// walks. For example, enemyBackRight turns it left, toward the hero.
				theScale.x = 0.25f;
				transform.localScale = theScale;
			}
			if(HeroController.enemyBackRight == true) {
				MusicManager.Enemy();
				speedVec = -1;
				theScale.x = -0.25f;
				transform.localScale = theScale;
			}
		}
		else {
			anim.SetBool("Attack", false);
			Speed = MoveSpeed;
		}

	}
	//Разворот на 180
	void OnCollisionEnter2D(Collision2D coll)
    {
		// Colliders tagged GameController act as turn points. Direction and facing both flip.
		if (coll.gameObject.tag == "GameController"){
			speedVec = speedVec * -1;
			theScale.x = theScale.x * -1;
			transform.localScale = theScale;
		}
    }

}
