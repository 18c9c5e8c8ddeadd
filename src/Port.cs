/*
 * Links portals by name. Each portal renames its GameObject to Name in Awake, so that in Start an
 * Active portal can find its partner PortalTo with GameObject.Find. A Player that enters is
 * destroyed, and PortToPort respawns it beside the partner after a delay. An Enemy is moved at
 * once 2 units to one side of the partner. A portal with an empty PortalTo gets a transparent
 * sprite and never teleports.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Port : MonoBehaviour {

public bool Active;
public bool Destroyable;
public Animator Anim;
private GameObject ToPort;
public string Name;
public string PortalTo;
private SpriteRenderer sprite;
public HeroController hero;
public bool flag = false;
private float x1;
private float x2;
	// Use this for initialization
	void Awake () 
	{
	 
		this.name = Name;
	}

	// Use this for initialization
	void Start () 
	{
        sprite = gameObject.GetComponent<SpriteRenderer>();
		if(PortalTo != "")
		{        
			if(Active)
			{
			
				ToPort = GameObject.Find(PortalTo);
				if(ToPort == null){print("Error!");}
			}
		}

		else  {sprite.color = new Color(1f, 1f, 1f, 0f);}
	}
	

	// Update is called once per frame
	void Update () 
	{
	}

	void OnTriggerEnter2D(Collider2D other) 
	{
		if(other.gameObject.tag == "Player")
		{
			if(PortalTo != "")
			{
			if(ToPort != null)
				{

				Destroy(other.gameObject);
				StartCoroutine(PortToPort());			
				
				}
			}
		}    
		if(other.gameObject.tag == "Enemy")
		{
			if(PortalTo != "")
			{
			if(ToPort != null)
			{
				MusicManager.PortalTo();
				// The side comes from the static EnemyController.Orien, not from the enemy that
				// entered.
				if(EnemyController.Orien == "Left")
				{
				other.transform.position = new Vector2(ToPort.transform.position.x-2, ToPort.transform.position.y);
				}
				else
				{
				other.transform.position = new Vector2(ToPort.transform.position.x+2, ToPort.transform.position.y);
				}
			}
			}
		}
		
	}

	IEnumerator PortToPort()
	{
		MusicManager.PortalTo();
		MusicManager.track1.volume = 0;
		// x1 and x2 lie 1.7 half-widths left and right of the partner's centre: centre 10 and
		// half-width 1 give 8.3 and 11.7.
		x1 = ToPort.transform.position.x - ToPort.renderer.bounds.extents.x*1.7f;
		x2 = ToPort.transform.position.x + ToPort.renderer.bounds.extents.x*1.7f;
		
			// A facing of -1 flips this portal and spawns the hero on the left; a facing of 1
			// flips the partner and spawns on the right. The first block leaves Scale at -1, so
			// the second cannot also match.
			if( GameManager.Scale == -1f)
			{
				GameManager.direction = -1;
				GameManager.Scale = -1f;
				flag = true;
				Vector3 Scale = transform.localScale;
				Scale.x *= -1;
				transform.localScale = Scale;
	        }
	        if( GameManager.Scale == 1f)
	        {
				GameManager.direction = 1;
				GameManager.Scale = 1f;
				flag = false;
				Vector3 Scale = ToPort.transform.localScale;
				Scale.x *= -1;
				ToPort.transform.localScale = Scale;
	        }
		
		yield return new WaitForSeconds(1f);
		if(flag == true)
		{
			Vector2 pos = new Vector2( x1, ToPort.transform.position.y);
			InitHero.Generate(pos);
		}else {Vector2 pos1 = new Vector2( x2, ToPort.transform.position.y); InitHero.Generate(pos1);}
				
        // Both portals end with x scale 0.7, and the music returns when the partner is resized.
        Vector3 Scale1 = transform.localScale;
    	Scale1.x = 0.7f;
        transform.localScale = Scale1;
        Vector3 Scalex = ToPort.transform.localScale;
		yield return new WaitForSeconds(0.9f);
		MusicManager.track1.volume = 1;
    	Scalex.x = 0.7f;
        ToPort.transform.localScale = Scalex;
		// Destroyable portals are single use: both ends are removed after the hero respawns.
		if(Destroyable)
		{
        Destroy(gameObject);
        Destroy(ToPort);
		}

	}
}
