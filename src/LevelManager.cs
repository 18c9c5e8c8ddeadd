/*
 * Tints the level-select screen for the current grid and colours each level label by its saved
 * grade. GameManager.GridNumber picks a block of ten levels and a button colour. Each level's
 * string is then read from PlayerPrefs under its number as the key, and the matching label in the
 * A, B or C tag array is coloured. Play waits for a menu sound and then loads the level scene.
 */
using UnityEngine;
using System.Collections;

public class LevelManager : MonoBehaviour
{

	private string number;


	private GameObject[] A;
	private GameObject[] B;
	private GameObject[] C;
	private GameObject[] LvlButtons;
    
    private GameObject a;
    private GameObject b;
    private GameObject c;
    private GameObject Bg;

	private int[] ArrLvls;

	private int j;
	private int maxI;
    public static int i;
    public static int Acounteer;

    public static int LvlNumber;
    public static string letter;

    public static string lvl;

	private bool colorA;
	private bool colorB;
	private bool colorC;


	// Use this for initialization
	void Start ()
	{

	    Acounteer = GoToLevel.count;


		LvlButtons = GameObject.FindGameObjectsWithTag("Sprite1");

		A = GameObject.FindGameObjectsWithTag("A");
		B = GameObject.FindGameObjectsWithTag("B");
		C = GameObject.FindGameObjectsWithTag("C");
		Bg = GameObject.Find("Background");
	



		// Grid 1 gives j = 1 and maxI = 11, so the loop covers levels 1–10. The default case sets
		// GridNumber to 5 but leaves j and maxI at 0, so the loop runs no iterations in this
		// Start.
		switch (GameManager.GridNumber)
		{  // Switch grids.
		case 1:
			j = 1;
			maxI = 11;
			break;
		case 2:

			for (var f = 0; f < LvlButtons.Length; f++)
			{
				LvlButtons[f].GetComponent<UISprite>().color = new Color(0.9f, 1.0f, 0.4f,1.0f);
			}

			j = 11;
			maxI = 21;
			break;
		case 3:

			for (var f = 0; f < LvlButtons.Length; f++)
			{
				LvlButtons[f].GetComponent<UISprite>().color = new Color(0.2f, 1f, 0f,1.0f);
			}


			j = 21;
			maxI = 31;
			break;
		case 4:
			for (var f = 0; f < LvlButtons.Length; f++)
			{
				LvlButtons[f].GetComponent<UISprite>().color = new Color(0.9f, 0.6f, 1.0f,1.0f);
			}
			j = 31;
			maxI = 41;
			break;
        case 5:
	            for (var f = 0; f < LvlButtons.Length; f++)
	            {
	                LvlButtons[f].GetComponent<UISprite>().color = new Color(1.0f, 0.7f, 0f, 1.0f);
	            }

            
	            j = 41;
		        maxI = 51;
		        break;
        default:
              
                GameManager.GridNumber = 5;
		        break;

		}


        
		// This local i hides the static field i.
		for (int i = j; i < maxI; i++)
		{





					// When the key is missing the fallback "4" is returned, which matches none of
					// the grades, so the label keeps its colour.
					lvl = PlayerPrefs.GetString(i.ToString(), "4");





				if (lvl == "A")
				{
					// i - (maxI - 10) maps the level to an index from 0 to 9; each tag array needs
					// ten objects, in the order FindGameObjectsWithTag returns them.
					A[i - (maxI-10)].GetComponent<UILabel>().color = new Color(0f,0.52f,0f,1.0f);
				}
				if (lvl == "B")
				{
					B[i - (maxI-10)].GetComponent<UILabel>().color = new Color(1f,0.4f,0f,1.0f);
				}
				if (lvl == "C")
				{
					C[i - (maxI-10)].GetComponent<UILabel>().color = new Color(1.0f,0f,0f,1.0f);
				}



		}



	}

	// Update is called once per frame
	void Update () {
		

	}

	/// <summary>
	/// PlayE builds the scene name from this GameObject's name.
	/// </summary>
	public void Play(string number)
	{


        StartCoroutine("PlayE");

	}

    IEnumerator PlayE()
    {

        MusicManager.MenuButtons();
        // The 0.6 s pause lets the button sound play. A button named "12" loads "Level12", which
        // GameManager.GetLvl turns back into 12.
        yield return new WaitForSeconds(0.6f);
        number = "Level" + gameObject.name;
        Application.LoadLevel(number);


    }

}
