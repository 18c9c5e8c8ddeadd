/*
 * Counts play time each frame. The running total is saved to the Time preference as whole seconds.
 * The level timer updates the label until GameManager.TimerEnd, then records the level's seconds
 * and calls GameManager.SetScore.
 */
using UnityEngine;

public class TimeScore : MonoBehaviour {



	public UILabel myLabel;

    float levelTime;
    float totalTime;
 
	// Use this for initialization
	void Start () {

        totalTime = PlayerPrefs.GetInt("Time");
		 
	}
	 
	// Update is called once per frame
	void Update () {
		 totalTime += Time.deltaTime;
		 PlayerPrefs.SetInt("Time", (int)totalTime);
        if (!GameManager.TimerEnd)
        {
            levelTime += Time.deltaTime;
            myLabel.text = "Time: " + (int)levelTime;
        }
        else
        {
            GameManager.TimeArray[GameManager.LvlNumber] = (int)levelTime;
            GameManager.TimerEnd = false;
            GameManager.SetScore ();
        }

	}
    
}
