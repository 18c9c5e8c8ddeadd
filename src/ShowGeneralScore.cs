using UnityEngine;

public class ShowGeneralScore : MonoBehaviour {
    public UILabel label;
	// Use this for initialization
	void Start () {
        // PlayerPrefs.GetInt returns 0 for a key never saved, so a fresh install shows zeros.
        label.text = ("Score: " + PlayerPrefs.GetInt("GeneralScore") + "\nPassed on A: " + PlayerPrefs.GetInt("CountA"));

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
