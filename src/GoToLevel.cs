/*
 * Handles scene changes between the menus and the levels. Each public button handler starts a
 * coroutine of the same name. That coroutine plays a click sound, waits so the sound is heard,
 * updates static GameManager and ScoreManager state, then loads a scene. Moving past a grid of
 * levels depends on two values: count, read from the CountA preference in Awake, and the
 * GeneralScore preference. For grids one to four the thresholds are 5, 10, 15, 20 and 1500, 3000,
 * 4500, 6000. NextLvlE and NextLevelsGridE check the same pair of thresholds for each grid.
 */
using UnityEngine;
using System.Collections;

public class GoToLevel : MonoBehaviour
{
    UISprite spriteNext;
    /// <summary>
    /// Read once in Awake from the CountA preference, so a change to that preference is not seen
    /// until a scene with this component loads again.
    /// </summary>
    public static int count;
    /// <summary>
    /// Set to true by ToMenuE; nothing in this class reads or clears it.
    /// </summary>
    public static bool flag;

	void Awake ()
	{	
        count = PlayerPrefs.GetInt("CountA");
        GameObject a = GameObject.Find("NameGrid");
		// The grid title is written only in the SelectLevel scene. A GridNumber outside 1 to 5
		// leaves the label text unchanged.
		if (Application.loadedLevelName == "SelectLevel")
		{
			switch (GameManager.GridNumber) {
			case 1:
                a.GetComponentInChildren<UILabel>().text = "Young Ashigaru";   
				break;
			case 2:
                a.GetComponentInChildren<UILabel>().text = "Junior Shinobi";   
				break;
			case 3:
                a.GetComponentInChildren<UILabel>().text = "Elder Ronin";  
				break;
			case 4:
                a.GetComponentInChildren<UILabel>().text = "The Last Samurai";   
				break;
			case 5:
                a.GetComponentInChildren<UILabel>().text = "Greatest Warrior";   
				break;
			}
		}
	}

	void Update ()
	{	

	}

	/// <summary>
	/// Entry points for UI buttons. Each starts its coroutine by string name, so renaming a
	/// coroutine means changing the string too.
	/// </summary>
	public void ToMenu ()
	{
		StartCoroutine ("ToMenuE");
	}

	public void SelectLvl ()
	{
		StartCoroutine ("SelectLvlE");
	}

	public void NextLvl ()
	{
		StartCoroutine ("NextLvlE");
	}

	public void PauseMenu ()
	{
		StartCoroutine ("PauseMenuE");
	}

	public void Exit ()
	{
		StartCoroutine ("ExitE");
	}

	public void RetryLvl ()
	{
		StartCoroutine ("RetryLvlE");
	}

	public void NextLevelsGrid ()
	{
		StartCoroutine ("NextLevelsGridE");
	}

	IEnumerator SelectLvlE ()
	{
		// Coming from the Menu scene resets to grid 1. Otherwise the grid steps back by one but
		// never below 1: grid 3 reloads SelectLevel showing grid 2, and grid 1 stays 1.
		if (Application.loadedLevelName == "Menu")
		{
			GameManager.GridNumber = 1;
		}
		MusicManager.MenuButtons ();
		// The 0.6 second wait lets the click sound play before the scene changes; the same delay
		// recurs in the other coroutines.
		yield return new WaitForSeconds (0.6f);
		if (GameManager.GridNumber != 1)
		{
			GameManager.GridNumber--;
		}
		Application.LoadLevel ("SelectLevel");
	}

	IEnumerator ToMenuE ()
	{
		// Going back to the menu clears the level's star count and sets RetryLvl to true before
		// Menu loads.
		flag = true;
        GameManager.StarsNumber = 0;
        MusicManager.MenuButtons ();
        yield return new WaitForSeconds (0.6f);
        GameManager.RetryLvl = true;
		Application.LoadLevel ("Menu");
	}

	IEnumerator NextLvlE ()
	{
		// Finishing level 50 plays the stars sound and loads the menu, and the coroutine stops there.
		if (GameManager.LvlNumber == 50) {
            MusicManager.GetStars();
			yield return new WaitForSeconds (1f);
			Application.LoadLevel ("Menu");
			yield break;
		}
		// At the last level of grids one to four (10, 20, 30, 40), a player short of the A count
		// needs enough GeneralScore instead; with too little of both, Ough plays and SelectLevel
		// loads. Example: level 10 with count 3 and score 1200 falls under both 5 and 1500, so the
		// player goes back to SelectLevel.
		switch (GameManager.GridNumber) {
		case 1:
			if (GameManager.LvlNumber == 10) {
				if (count < 5) {
                    // Here count is short but the score is enough, and the level advances without
                    // checking ScoreGO, unlike the other advance branches.
                    if (PlayerPrefs.GetInt("GeneralScore") < 1500)
					{
						MusicManager.Ough ();
						yield return new WaitForSeconds (1f);
						Application.LoadLevel ("SelectLevel");	
				    }
                    else
                    {
                        GameManager.StarsNumber = 0;
                        MusicManager.MenuButtons();
                        yield return new WaitForSeconds(0.6f);
                        GameManager.RetryLvl = false;
                        // LvlNumber is incremented before the scene name is built, so finishing
                        // level 10 loads Level11.
                        GameManager.LvlNumber++;
                        Application.LoadLevel("Level" + GameManager.LvlNumber.ToString());
                    }

				} else if (ScoreManager.ScoreGO){
                    GameManager.StarsNumber = 0;
                    MusicManager.MenuButtons ();
					yield return new WaitForSeconds (0.6f);
					GameManager.RetryLvl = false;
					GameManager.LvlNumber++;
					Application.LoadLevel ("Level" + GameManager.LvlNumber.ToString ());
				}
			} else if (ScoreManager.ScoreGO){
                    GameManager.StarsNumber = 0;
                MusicManager.MenuButtons ();
				yield return new WaitForSeconds (0.6f);
				GameManager.RetryLvl = false;
				GameManager.LvlNumber++;
				Application.LoadLevel ("Level" + GameManager.LvlNumber.ToString ());
			}
			break;
		// Grids two to four repeat the grid one pattern with last level, count and score of
		// 20/10/3000, 30/15/4500 and 40/20/6000.
		case 2:
			if (GameManager.LvlNumber == 20) {
				if (count < 10) {
					if (PlayerPrefs.GetInt ("GeneralScore") < 3000) {
						MusicManager.Ough ();
						yield return new WaitForSeconds (1f);
						Application.LoadLevel ("SelectLevel");	
					} else {
                        GameManager.StarsNumber = 0;
                        MusicManager.MenuButtons ();
						yield return new WaitForSeconds (0.6f);
						GameManager.RetryLvl = false;
						GameManager.LvlNumber++;
						Application.LoadLevel ("Level" + GameManager.LvlNumber.ToString ());
					}
				} else if (ScoreManager.ScoreGO){
                    GameManager.StarsNumber = 0;
                    MusicManager.MenuButtons ();
					yield return new WaitForSeconds (0.6f);
					GameManager.RetryLvl = false;
					GameManager.LvlNumber++;
					Application.LoadLevel ("Level" + GameManager.LvlNumber.ToString ());
				}
			} else if (ScoreManager.ScoreGO){
                    GameManager.StarsNumber = 0;
                MusicManager.MenuButtons ();
				yield return new WaitForSeconds (0.6f);
				GameManager.RetryLvl = false;
				GameManager.LvlNumber++;
				Application.LoadLevel ("Level" + GameManager.LvlNumber.ToString ());
			}
			break;
		case 3:
			if (GameManager.LvlNumber == 30) {
				if (count < 15) {
					// Console prints only; they do not change the flow.
					print (2);
					print (PlayerPrefs.GetInt ("GeneralScore"));
					if (PlayerPrefs.GetInt ("GeneralScore") < 4500) {
						print ("1");
						MusicManager.Ough ();
						yield return new WaitForSeconds (1f);
						Application.LoadLevel ("SelectLevel");	
					} else {
                        GameManager.StarsNumber = 0;
                        MusicManager.MenuButtons ();
						yield return new WaitForSeconds (0.6f);
						GameManager.RetryLvl = false;
						GameManager.LvlNumber++;
						Application.LoadLevel ("Level" + GameManager.LvlNumber.ToString ());
					}
				} else if (ScoreManager.ScoreGO){
                    GameManager.StarsNumber = 0;
                        MusicManager.MenuButtons ();
					yield return new WaitForSeconds (0.6f);
					GameManager.RetryLvl = false;
					GameManager.LvlNumber++;
					Application.LoadLevel ("Level" + GameManager.LvlNumber.ToString ());
				}
			} else if (ScoreManager.ScoreGO){
                    GameManager.StarsNumber = 0;
                MusicManager.MenuButtons ();
				yield return new WaitForSeconds (0.6f);
				GameManager.RetryLvl = false;
				GameManager.LvlNumber++;
				Application.LoadLevel ("Level" + GameManager.LvlNumber.ToString ());
			}
			break;
		case 4:
			if (GameManager.LvlNumber == 40) {
				if (count < 20) {
					print (PlayerPrefs.GetInt ("GeneralScore"));
					if (PlayerPrefs.GetInt ("GeneralScore") < 6000) {
						MusicManager.Ough ();
						yield return new WaitForSeconds (1f);
						Application.LoadLevel ("SelectLevel");	
					} else {
                        GameManager.StarsNumber = 0;
                        MusicManager.MenuButtons ();
						yield return new WaitForSeconds (0.6f);
						GameManager.RetryLvl = false;
						GameManager.LvlNumber++;
						Application.LoadLevel ("Level" + GameManager.LvlNumber.ToString ());
					}
				} else if (ScoreManager.ScoreGO){
                    GameManager.StarsNumber = 0;
                    MusicManager.MenuButtons ();
					yield return new WaitForSeconds (0.6f);
					GameManager.RetryLvl = false;
					GameManager.LvlNumber++;
					Application.LoadLevel ("Level" + GameManager.LvlNumber.ToString ());
				}
			} else if (ScoreManager.ScoreGO){
                    GameManager.StarsNumber = 0;
                MusicManager.MenuButtons ();
				yield return new WaitForSeconds (0.6f);
				GameManager.RetryLvl = false;
				GameManager.LvlNumber++;
				Application.LoadLevel ("Level" + GameManager.LvlNumber.ToString ());
			}
			break;
		case 5:
			// Level 50 is the last level and loads the menu above, so it does not get this far.
			if (GameManager.LvlNumber == 50) {
				MusicManager.Ough ();
				yield return new WaitForSeconds (1f);
				Application.LoadLevel ("SelectLevel");	
			}
			else if (ScoreManager.ScoreGO){
                    GameManager.StarsNumber = 0;
                MusicManager.MenuButtons ();
				yield return new WaitForSeconds (0.6f);
				GameManager.RetryLvl = false;
				GameManager.LvlNumber++;
				Application.LoadLevel ("Level" + GameManager.LvlNumber.ToString ());
			}
			break;
		// A GridNumber outside 1 to 5 returns straight to SelectLevel with no sound or delay.
		default:
			Application.LoadLevel ("SelectLevel");
			break;
		}
	}

	IEnumerator PauseMenuE ()
	{
        // Sets ScoreGO true, which the next-level and retry coroutines require, then raises Pause
        // and loads MenuLevels after the click delay.
        ScoreManager.ScoreGO = true;
		MusicManager.MenuButtons ();
		yield return new WaitForSeconds (0.6f);
		ScoreManager.Pause = true;
		Application.LoadLevel ("MenuLevels");
	}

	IEnumerator ExitE ()
	{
		MusicManager.MenuButtons ();
		yield return new WaitForSeconds (0.6f);
		Application.Quit ();
	}

	/// <summary>
	/// Reloads the current Level scene with stars cleared and RetryLvl true. If ScoreGO is false
	/// the call does nothing, not even the sound.
	/// </summary>
	IEnumerator RetryLvlE ()
	{
		if (ScoreManager.ScoreGO) {
            GameManager.StarsNumber = 0;
            MusicManager.MenuButtons ();
			yield return new WaitForSeconds (0.6f);
			GameManager.RetryLvl = true;
			Application.LoadLevel ("Level" + GameManager.LvlNumber.ToString ());
		}
	}

	IEnumerator NextLevelsGridE ()
	{
        // Moves SelectLevel to the next grid when count reaches 5 times the grid number or
        // GeneralScore reaches 1500 times it; grid 2, for example, opens with count 10 or score
        // 3000.
        switch (GameManager.GridNumber) {
        case 1:
            if (count >= 5 || PlayerPrefs.GetInt("GeneralScore") >= 1500)
            {
                MusicManager.MenuButtons();
                yield return new WaitForSeconds(0.6f);
                if (GameManager.GridNumber != 4)
                {
                    GameManager.GridNumber++;
                }
                Application.LoadLevel("SelectLevel");
            }
            else
            {

                // Refusal path: no scene loads, the pressed button turns black, and the NextGrid
                // sprite and label show what is still needed.
                MusicManager.Ough();
                gameObject.GetComponent<UIButton>().defaultColor = new Color(0f, 0f, 0f, 1f);
                GameObject Go = GameObject.Find("NextGrid");
                Go.GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 1f);
                Go.GetComponentInChildren<UILabel>().text = "get 5 A or 1500 score to open \nnext levels";
            }
            break;
        case 2:
            print(count);
            if (count >= 10 || PlayerPrefs.GetInt("GeneralScore") >= 3000)
            {
                MusicManager.MenuButtons();
                yield return new WaitForSeconds(0.6f);
                if (GameManager.GridNumber != 4)
                {
                    GameManager.GridNumber++;
                }
                Application.LoadLevel("SelectLevel");
            }
            else
            {
                MusicManager.Ough();
                gameObject.GetComponent<UIButton>().defaultColor = new Color(0f, 0f, 0f, 1f);
                GameObject Go = GameObject.Find("NextGrid");
                Go.GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 1f);
                Go.GetComponentInChildren<UILabel>().text = "get 10 A or 3000 score to open \nnext levels";
            }
            break;
        case 3:
            print(count);
            if (count >= 15 || PlayerPrefs.GetInt("GeneralScore") >= 4500)
            {
                MusicManager.MenuButtons();
                yield return new WaitForSeconds(0.6f);
                if (GameManager.GridNumber != 4)
                {
                    GameManager.GridNumber++;
                }
                Application.LoadLevel("SelectLevel");
            }
            else
            {
                MusicManager.Ough();
                gameObject.GetComponent<UIButton>().defaultColor = new Color(0f, 0f, 0f, 1f);
                GameObject Go = GameObject.Find("NextGrid");
                Go.GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 1f);
                Go.GetComponentInChildren<UILabel>().text = "get 15 A or 4500 score to open \nnext levels";
            }
            break;
        case 4:
            if (count >= 20 || PlayerPrefs.GetInt("GeneralScore") >= 6000)
            {
                MusicManager.MenuButtons();
                yield return new WaitForSeconds(0.6f);
                if (GameManager.GridNumber != 5)
                {
                    GameManager.GridNumber++;
                }
                Application.LoadLevel("SelectLevel");
            }
            else
            {
                MusicManager.Ough();
                gameObject.GetComponent<UIButton>().defaultColor = new Color(0f, 0f, 0f, 1f);
                GameObject Go = GameObject.Find("NextGrid");
                Go.GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 1f);
                Go.GetComponentInChildren<UILabel>().text = "get 20 A or 6000 score to open \nnext levels";
            }
            break;
        // On the last grid GridNumber is already 5. After the delay the else branch turns the
        // button black, the label reports every grid open, and no scene loads.
        case 5:
            {
                MusicManager.MenuButtons();
                yield return new WaitForSeconds(0.6f);
                if (GameManager.GridNumber != 5)
                {
                    GameManager.GridNumber++;
                }
                else gameObject.GetComponent<UIButton>().defaultColor = new Color(0f, 0f, 0f, 1f);
                GameObject Go = GameObject.Find("NextGrid");
                Go.GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 1f);
                Go.GetComponentInChildren<UILabel>().text = "You've opened all the levels!";
                break;
            }
            default:
                // An out-of-range grid is forced to 5 without reloading the scene.
                GameManager.GridNumber = 5;
                break;
        }
	}
}
