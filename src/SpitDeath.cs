/*
 * Fires a single projectile from this shooter and keeps recycling it. Start picks the facing from
 * the sign of localScale.x, loads the Death1 prefab and starts Shoot. Shoot launches the
 * projectile once, then every cooldown seconds moves it back to the shooter and makes it opaque
 * again. Visible is copied into the static Vis that SpitCollide reads.
 */
using UnityEngine;
using System.Collections;

public class SpitDeath : MonoBehaviour, IButtonWork
{
    GameObject spit;
    GameObject spike;
    public float cooldown = 3f;
    public float speed = 10f;
    float scale;
    float deathTime;
    GameObject projectile;
    float rotation;
    public static bool Vis;
    public bool Visible;
    void Start()
    {
        Vis = Visible;
        if (transform.localScale.x >= 0)
        {
            scale = 1;
        }
        else
        {
            scale = -1;
        }

        spit = (GameObject)Resources.Load("DeathBlocks/Death1", typeof(GameObject));
        StartCoroutine("Shoot");
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void DoSome()
    {
        this.transform.localPosition =  new Vector2(transform.localPosition.x, transform.localPosition.y + 5);
    }

    public void DoSome2()
    {

    }

    public IEnumerator SetUnActive()
    {
        yield return new WaitForSeconds(0);
    }

    IEnumerator Shoot()
    {
        // Only this one projectile is created, and it is a child of the shooter.
        projectile = (GameObject)Instantiate(spit);

        projectile.transform.parent = transform;
        projectile.transform.position = transform.position;

        // Rotations of 90 and 270 shoot down and up; the angle is rounded, so a value read back a
        // little off the whole degree still matches.
        if (System.Math.Round(transform.eulerAngles.z) == 90)
        {
            projectile.transform.localRotation = Quaternion.Euler(0, 0, 180);
            projectile.transform.rigidbody2D.AddForce(Vector3.down * speed, ForceMode2D.Impulse);
        }
        else
        {
            if (System.Math.Round(transform.eulerAngles.z) == 270)
            {
                projectile.transform.localRotation = Quaternion.Euler(0, 0, 180);
                projectile.transform.rigidbody2D.AddForce(Vector3.up * speed, ForceMode2D.Impulse);
            }
            else
            {
                // With scale 1 the projectile is mirrored and pushed left; with scale -1 the force
                // becomes Vector3.left * speed * -1, which pushes it right.
                if (scale > 0)
                {
                    projectile.transform.localScale = new Vector2(projectile.transform.localScale.x * -1, projectile.transform.localScale.y);
                }
                projectile.transform.rigidbody2D.AddForce(Vector3.left * speed * scale, ForceMode2D.Impulse);
            }
        }
       
        while (true)
        {
            MusicManager.Spit();
            yield return new WaitForSeconds(cooldown);
            // The impulse is applied only once, and resetting the position does not change the
            // velocity, so the projectile keeps moving; the opaque colour undoes SpitCollide's
            // hiding.
            projectile.transform.position = transform.position;
            projectile.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
        }
    }
}
