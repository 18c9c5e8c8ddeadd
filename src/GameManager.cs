/*
 * Keeps game state in static fields that other scripts read and write, and sets up each level
 * scene. Awake stores the screen aspect ratio and a width derived from a fixed height of 24. Start
 * then restores the death count from PlayerPrefs, reads the level number out of the scene name and
 * picks a background sprite for each band of ten levels. Update writes the death count back to
 * PlayerPrefs every frame.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;


public class GameManager : MonoBehaviour {


    private GameObject BgColor;

	private GameObject[] Spikes;
    public static float koef;
    public static float widt;
    const float he = 24f;

    private float width;
    private float height;

	public static int GridNumber = 1;

    private static string str;
    private static string s;

    public static int[] TimeArray = new int[100];
    public static int[] Score = new int[100];

    public static int DieCount;
    public static int LvlNumber;
    public static int StarsNumber;
    public static int GeneralScore;
    public static int lvl;
    public static World world = new World();


    //JetPacks
    public static bool TimerEnd;
    public static bool NextGrid;
    public static bool RetryLvl;


    //Jetpack StartPos
    public static bool right { get; set; } // Повернут ли джетпак вправо.
    public static float Scale { get; set; }
    public static int direction { get; set; }


    //Frog StartPos
    public static bool Play;
    public static bool Stop;

    
    //BgRandomer
    private Sprite bg1;
    private Sprite bg2;
    private Sprite bg3;
    private Sprite bg4;
    private Sprite bg5;


	// Use this for initialization
	void Start ()
	{

		// PlayerPrefs.GetInt returns 0 when the "Death" key is missing, so the first run starts at
		// zero deaths.
		DieCount = PlayerPrefs.GetInt ("Death");

        bg1 = Resources.Load("Sprites/фон 1", typeof(Sprite)) as Sprite;
        bg2 = Resources.Load("Sprites/фон 2", typeof(Sprite)) as Sprite;
        bg3 = Resources.Load("Sprites/фон 3", typeof(Sprite)) as Sprite;
        bg4 = Resources.Load("Sprites/фон 4", typeof(Sprite)) as Sprite;
        bg5 = Resources.Load("Sprites/фон 5", typeof(Sprite)) as Sprite;

        BgColor = GameObject.Find("Background");

            // GetLvl must run before the range checks because it sets LvlNumber. Levels 1–10 get
            // bg1 and 41–50 get bg5. Zero or negative numbers also get bg1, and anything above 50
            // keeps the scene's own sprite.
            GetLvl();

	    if (LvlNumber <= 10)
	    {
	        BgColor.GetComponent<SpriteRenderer>().sprite = bg1;
	    }
	    else if (LvlNumber > 10 && LvlNumber <= 20)
	    {
	        BgColor.GetComponent<SpriteRenderer>().sprite = bg2;
	    }
        else if (LvlNumber > 20 && LvlNumber <= 30)
        {
            BgColor.GetComponent<SpriteRenderer>().sprite = bg3;
        }
        else if (LvlNumber > 30 && LvlNumber <= 40)
        {
            BgColor.GetComponent<SpriteRenderer>().sprite = bg4;
        }
        else if (LvlNumber > 40 && LvlNumber <= 50)
        {
            BgColor.GetComponent<SpriteRenderer>().sprite = bg5;
        }

	}

    public static void SetScore()
    {
        // The current scene name is the key. LvlNumber must be 0–99 or indexing TimeArray throws.
        PlayerPrefs.SetInt(Application.loadedLevelName, TimeArray[LvlNumber]);

    }


	private void GetLvl()
	{
		string name = Application.loadedLevelName;
		// The split drops every 'L', 'e', 'v' and 'l', and the loop keeps the last non-blank
		// piece: "Level12" gives five empty pieces and then "12". If what is left is not numeric,
		// Convert.ToInt32 throws a FormatException.
		string[] words = name.Split(new char[] { 'L','e','v','l' });
		foreach (string word in words)
		{
			if (word.Trim() != string.Empty)
			{
				name = word;
			}
		}
		LvlNumber = Convert.ToInt32(name);
	    lvl = Convert.ToInt32(name);
        
	}

	private void Conver()
	{
		string a = "5";
		int c = Convert.ToInt32(a);
		print(str);
		LvlNumber = Convert.ToInt32(str);
		print(LvlNumber);
	}
	

	
	// Update is called once per frame
	void Update ()
	{

		// Saving every frame keeps any change to DieCount stored without a separate save call.
		PlayerPrefs.SetInt ("Death", DieCount );
	}

    void Awake()
    {

        width = Screen.width;
        height = Screen.height;
        // Awake runs before Start. At 1920×1080, koef ≈ 1.778 and widt ≈ 1.778 × 24 ≈ 42.67.
        koef = width/height;
        widt = koef*he;
    }


}
