/*
 * Keeps the object invisible until DoSome, then moves it into place and fades it in.
 */
using UnityEngine;
using System.Collections;

public class ObjectsAppear : MonoBehaviour, IButtonWork {
    float alpha = 0f;
    void Start()
    {
        gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, alpha);
    }

    public void DoSome2()
    {

    }

    public void DoSome()
    {
        // Each call starts another fade and shifts the position again.
        StartCoroutine("SetUnActive");
         
    }


    public IEnumerator SetUnActive()
    {
        MusicManager.Appeared();
        if(gameObject.name == "Port02")
        {
            // Named objects get an extra offset on top of the common 2-unit drop below: Port02
            // ends 6 units lower, Port04 4.8 lower, and Port03 14 right and 8 lower.
            transform.position = new Vector2(transform.position.x, transform.position.y - 4);
        }
        if (gameObject.name == "Port04")
        {
            transform.position = new Vector2(transform.position.x, transform.position.y - 2.8f);
        }
        if (gameObject.name == "Port03")
        {
            transform.position = new Vector2(transform.position.x + 14, transform.position.y - 6);
        }
       transform.position = new Vector2(transform.position.x, transform.position.y - 2);
        while (alpha <= 1)
        {
            alpha = alpha + 0.1f;
            gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, alpha);
            yield return new WaitForSeconds(0.2f);
        }

    }
      
    }
