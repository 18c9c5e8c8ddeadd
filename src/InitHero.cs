/*
 * Prepares each level when it starts: instantiates the NGUI overlay, shows the tutorial tip set
 * for GameManager.LvlNumber, reads the spawn point from the object named Start and spawns the hero
 * there. The hero prefab and the spawn point live in static fields, so other scripts, such as the
 * saw traps, can respawn the hero through HeroGenerator later in the level. Start also resets
 * GameManager.Scale to 1 and GameManager.direction to 1 before the first spawn.
 */
using UnityEngine;

public class InitHero : MonoBehaviour {
    const float widthFact = 30.01f;

    static GameObject Hero;
    static GameObject Blood;
    static GameObject GuiTime;

    static Transform myParent;

    public static Vector2 startPos;
    static Vector2 portalPos;

    GameObject tipBig;
    GameObject Tips;
    GameObject tip1;
    GameObject tipBigArrowR;
    GameObject tipBigArrowL;

    void Start()
    {
        Hero = (GameObject)Resources.Load("s_Hero", typeof(GameObject));
        GuiTime=(GameObject)Resources.Load("NGUI/UI Root", typeof(GameObject));
        GameObject GuiHelpA = (GameObject)Instantiate(GuiTime);
        // GameObject.Find skips inactive objects, so these lookups are done before Tips is
        // deactivated below.
        Tips = GameObject.Find("PanelTips");
        tipBig=GameObject.Find("Tips");
        tip1 = GameObject.Find("Tip1");
        tipBigArrowR = GameObject.Find("ArrowBigRight");
        tipBigArrowL = GameObject.Find("ArrowBigLeft");
        Tips.SetActive(false);

        // Only levels 1, 2, 4, 5, 6, 8, 9 and 15 show a tip, and any other level leaves the panel
        // hidden. Cases 2 to 6 hide tip1 and reword the large label, case 1 keeps both labels with
        // their existing text, and cases 8, 9 and 15 hide the large label and reword tip1.
        switch( GameManager.LvlNumber)
        {
            case 1:
                {
                    Tips.SetActive(true);
                    tipBigArrowR.SetActive(true);
                    tipBigArrowL.SetActive(false);
                    tipBig.transform.position = new Vector2(-2,5);
                    break;
                }
            case 2:
                {
                    tipBigArrowL.SetActive(false);
                    Tips.SetActive(true);
                    tip1.SetActive(false);
                    tipBig.transform.position = new Vector2(-7, 13);
                    tipBig.GetComponent<UILabel>().text = "You can jump from this blocks";
                    break;
                }
            case 4:
                {
                    Tips.SetActive(true);
                    tip1.SetActive(false);
                    tipBigArrowR.SetActive(false);
                    tipBig.transform.position = new Vector2(7, 8);
                    tipBig.GetComponent<UILabel>().text = "This blocks can be destroyed";
                    // The rotation is applied while the arrow is inactive, and it takes effect
                    // whenever the arrow is shown.
                    tipBigArrowR.transform.localRotation = Quaternion.Euler(0, 0, 45);
                    break;
                }
            case 5:
                {
                    Tips.SetActive(true);
                    tip1.SetActive(false);
                    tipBigArrowR.SetActive(false);
                    tipBig.transform.position = new Vector2(3, 1.5f);
                    tipBig.GetComponent<UILabel>().text = "Beware of spikes!";
                    tipBigArrowR.transform.localRotation = Quaternion.Euler(0, 0, 45);
                    break;
                }
            case 6:
                {
                    Tips.SetActive(true);
                    tip1.SetActive(false);
                    tipBigArrowL.SetActive(false);
                    tipBig.transform.position = new Vector2(-8, 14.5f);
                    tipBig.GetComponent<UILabel>().text = "This stuff can hurt you!";
                    break;
                }
            case 8:
                {
                    Tips.SetActive(true);
                    tipBig.SetActive(false);

                    Transform child = tip1.transform.Find("Sprite");
                    // Stretches tip1's Sprite child to 1.5 times its width on x.
                    child.localScale = new Vector3(1.5f,1,1);
                    tip1.transform.position = new Vector2(6.5f, 16);
                    tip1.GetComponent<UILabel>().text = "Beware!";
                    break;
                }
            case 9:
                {
                    Tips.SetActive(true);
                    tipBig.SetActive(false);
                    Transform child = tip1.transform.Find("Sprite");
                    child.localScale = new Vector3(1.5f, 1, 1);
                    tip1.transform.position = new Vector2(8, 18.5f);
                    tip1.GetComponent<UILabel>().text = "Portal!";
                    break;
                }
            case 15:
                {
                    Tips.SetActive(true);
                    tipBig.SetActive(false);
                    Transform child = tip1.transform.Find("Sprite");
                    child.localScale = new Vector3(1.5f, 1, 1);
                    tip1.transform.position = new Vector2(10, 3);
                    tip1.GetComponent<UILabel>().text = "Press it!";
                    break;
                }
           }

        GuiHelpA.transform.parent = transform;

        myParent = this.transform;

        GameObject startPosObj = GameObject.Find("Start");
        // Kept static so the saw traps can respawn the hero and place their smoke at this same
        // point.
        startPos = startPosObj.transform.position;
        GameManager.Scale = 1f;
        GameManager.direction = 1;
        HeroGenerator(SpawnType.StartLocation);
    }

    void Update()
    {
       
    }

    /// <summary>
    /// Picks the spawn point by type; any other SpawnType value spawns nothing.
    /// </summary>
    public static void HeroGenerator(SpawnType type)
    {
        switch(type)
        {
            case SpawnType.StartLocation: Generate(startPos); break;
            case SpawnType.TelePortala: Generate(portalPos); break;
        }
    }

    /// <summary>
    /// Uses the static Hero prefab loaded in Start, so an InitHero must have started in the scene
    /// first; with no parent, localPosition is the world position.
    /// </summary>
    public static void Generate(Vector2 heroPos)
    {
        GameObject gm = (GameObject)Instantiate(Hero);
        gm.transform.localPosition = heroPos;
    }
    
};
