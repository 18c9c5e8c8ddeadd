using UnityEngine;
using System.Collections;

/// <summary>
/// Moves up and down continuously until DoSome sets stop.
/// </summary>
public class ObjectAction : MonoBehaviour, IButtonWork
{

    float alpha = 1;
    bool stop;
    float speed = 10f;
    public float sec;
    Vector2 pos;

    void Start()
    {
        gameObject.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, alpha);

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
    /// Each leg is 40 steps of fixedDeltaTime * speed. With the default 0.02 s step that gives 0.2
    /// units per step, 8 units per leg, so the object ends where it began. stop is checked only
    /// after a full cycle.
    /// </summary>
    public IEnumerator SetActive()
    {
        while (!stop)
        {
            for (int i = 0; i < 40; i++)
            {
                transform.Translate(Vector2.up * -1 * Time.fixedDeltaTime * speed);
                yield return new WaitForSeconds(sec);
            }
            for (int i = 0; i < 40; i++)
            {
                transform.Translate(Vector2.up * Time.fixedDeltaTime * speed);
                yield return new WaitForSeconds(sec);
            }
        }
    }

    public IEnumerator SetUnActive()
    {
        yield return new WaitForSeconds(0);
    }

}
