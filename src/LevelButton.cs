using UnityEngine;

/// <summary>
/// A button in a level: when the hero runs onto it, every object it works does its DoSome.
/// </summary>
public class LevelButton : MonoBehaviour {

    public GameObject[] Objects;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            MusicManager.ButtonPressed();
            foreach (GameObject obj in Objects)
            {
                ((IButtonWork)obj.GetComponent(typeof(IButtonWork))).DoSome();
            }
        }
    }
}
