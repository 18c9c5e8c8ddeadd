/*
 * Slides the object left and then right in a repeating cycle, begun in Start, until DoSome sets
 * stop; DoSome2 and SetUnActive do nothing.
 */
using UnityEngine;
using System.Collections;

public class ObjectMoveInGorizontal : MonoBehaviour, IButtonWork
{

    float alpha = 1;
    bool stop;
    float speed = 10f;
    public float sec;
    Vector2 pos;

    void Awake()
    {

        pos = gameObject.transform.position;
    }

    void Start()
    {
        gameObject.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, alpha);

        // Started by name, so renaming SetActive would not be caught at compile time.
        StartCoroutine("SetActive");
    }

    public void DoSome2()
    {

    }

    public void DoSome()
    {
        stop = true;
    }
    /// <summary>
    /// stop is checked only after a full left/right cycle, so the object stops back at its
    /// starting x.
    /// </summary>
    public IEnumerator SetActive()
    {
        while(!stop)
        {
            
            // Each leg is 40 steps of fixedDeltaTime * speed, 8 units at a 0.02 s step; Translate
            // works in local space, so a rotated object follows its own x axis.
            for (int i = 0; i < 40; i++)
            {
                transform.Translate(Vector2.right * -1 * Time.fixedDeltaTime * speed);
                yield return new WaitForSeconds(sec);
            }
            
            for (int i = 0; i < 40; i++)
            {
                transform.Translate(Vector2.right * Time.fixedDeltaTime * speed);
                yield return new WaitForSeconds(sec);
            }
        }
    }

    public IEnumerator SetUnActive()
    {
       yield return new WaitForSeconds(0);
    }

}
