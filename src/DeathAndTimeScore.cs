/*
 * Shows the saved fail count and play time from PlayerPrefs in a label once at start, scaling
 * seconds to sec, whole min, or hours plus min.
 */
using UnityEngine;

public class DeathAndTimeScore : MonoBehaviour {

    public UILabel MyLabl;
    string unit;
    string amount;
    int i;
    void Start()
    {

        i = PlayerPrefs.GetInt("Time");
        if (i <= 60)
        {
            amount = i.ToString();
            unit = "sec";
        }
        else if (i < 3600 && i > 60)
        {
            i = i / 60;
            amount = i.ToString();
            unit = "min";
        }
        else if (i >= 3600)
        {
            float f = i % 3600;
            // Example: 7384 seconds leaves 184, so 3 min here and 2 hours below.
            f = (int)(f / 60);
            i = i / 3600;
            amount = i.ToString() + " hours " + f.ToString() +" min";
        }

        MyLabl.text = "Fails: " + PlayerPrefs.GetInt("Death") + "\nTime: " + amount + " " + unit;
    }

	void Update () {
	
	}
}
