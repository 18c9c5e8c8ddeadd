/*
 * Plays the intro: fades this object's alpha to 1 over five seconds, starts a loaded music clip
 * after one second, then loads Menu.
 */
using UnityEngine;
using System.Collections;

public class StartScreenController : MonoBehaviour
{
    public float delay = 4.0f;
    AudioSource track;
    AudioClip Jalnorel;
    // Use this for initialization
    void Start()
    {
        Jalnorel =  (AudioClip)Resources.Load("Audio/Music/PromoJalnoRel", typeof(AudioClip));
        track = transform.gameObject.AddComponent<AudioSource>();
        TweenAlpha.Begin(this.gameObject, 5f, 1f);
        StartCoroutine(LoadStartScene());
    }

    // Update is called once per frame
    void Update()
    {

    }
    IEnumerator LoadStartScene()
    {
       
      
        yield return new WaitForSeconds(1);
        track.clip = Jalnorel;
        track.Play();
        // Subtracting the first second makes Menu load delay seconds after Start; the default 4
        // waits 3 more.
        yield return new WaitForSeconds(delay - 1);
        Application.LoadLevel("Menu");
       
    }

}
