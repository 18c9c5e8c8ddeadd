using UnityEngine;

/// <summary>
/// Each button is named after its level so LevelManager.PlayE can build the scene name from it.
/// </summary>
public class MainMenuManager : MonoBehaviour { // This script will create all levels buttons.

	private string Name;
    private string label;
	private GameObject Butt;
    private GameObject Bg;


	public UIGrid Levels;
	 
	public int i;
	public int maxI;
	
	// Use this for initialization
	void Start () {

	    Name = name;
		Butt = Resources.Load("Buttons/ButtonUI", typeof(GameObject)) as GameObject; // Load button.
	    Play(); // Call method.


	}
	
	// Update is called once per frame
	void Update () {

	}

	public void Play()
	{


		// Unlike LevelManager, maxI here is inclusive, e.g. pack 2 builds buttons 11 to 20.
		switch (GameManager.GridNumber)
		{  // Switch grids.
		case 1:
			i = 1;
			maxI = 10;
			break;
		case 2:
			i = 11;
			maxI = 20;
			break;
		case 3:
			i =21;
			maxI = 30;
			break;
		case 4:
			i = 31;
			maxI = 40;
			break;
        case 5:
	            i = 41;
                maxI = 50;
	            break;
        // i and maxI keep their inspector values for this call, so the buttons built may not match
        // pack 5.
        default:
                GameManager.GridNumber = 5;
                break;

		}



		int count = i;

		while (i <= maxI)
        { // Create all lvl buttons.


		  GameObject button = Instantiate(Butt) as GameObject;

		  button.name = i.ToString();
		  button.transform.parent = Levels.transform;
		  button.transform.localScale = new Vector3(1f,1f,1f);
		  button.transform.position = new Vector2(0, 0 );
		  button.GetComponentInChildren<UILabel>().text = i.ToString();
		  i++;

		} // Create all lvl buttons.


		// Asks the grid to lay out the new children on its next update, since the positions set
		// above are placeholders.
		Levels.repositionNow = true;

	}




}
