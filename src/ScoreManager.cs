/*
 * Builds the end-of-level result screen: it works out the level's score from its time and stars,
 * folds it into the level's best score and the running total, stores grades and the total in
 * PlayerPrefs, and animates the numbers on a label. Awake reloads saved values, Start hides the
 * star sprites and grade labels, then GetScore computes and records the result and, unless Pause
 * is set, starts the ScorePlus coroutine. ScorePlus counts up the score, reveals earned stars,
 * counts up the time, shows the grade and counts up the total before calling PlayerPrefs.Save.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class ScoreManager : MonoBehaviour
{
    public UILabel Score;
    /// <summary>
    /// Read once in GetScore; changing it after the screen has started has no effect here.
    /// </summary>
    public static bool Pause;
    private int AllScore;
    private string lvl;
    private int shownScore,timeStep,shownTime,shownGeneralScore;
    private GameObject Star1, Star2, Star3, A, B, C;
    public static int Acounter;
    public static int TimeInGame;
    public static bool ScoreGO;

    private string LvlName;
    private string time;
    private string generalScore;

    // Use this for initialization
    void Awake()
    {

        //Time in game
        TimeInGame = PlayerPrefs.GetInt("Time");
        //General score
        GameManager.GeneralScore = PlayerPrefs.GetInt("GeneralScore");
        //Count stars A
        Acounter = PlayerPrefs.GetInt("CountA");
        // The reads above fall back to 0 when a key is missing, so a first run starts with zero
        // time, total and A count.
        ScoreGO = true;
        LevelManager.LvlNumber = GameManager.LvlNumber;
    }

    void Start()
    {
        //Get Lvl's Number
        LevelManager.LvlNumber = GameManager.LvlNumber;
        //Get Lvl's name
        LvlName = Application.loadedLevelName;
        //Stars's variables
        Star1 = GameObject.Find("Star1");
        // Alpha 0 hides each star until ScorePlus sets alpha 1 for the stars earned;
        // GameObject.Find sees only active objects, and a missing Star1, Star2 or Star3 makes
        // GetComponent throw here.
        Star1.GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 0f);
        Star2 = GameObject.Find("Star2");
        Star2.GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 0f);
        Star3 = GameObject.Find("Star3");
        Star3.GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 0f);

        //ABC variables
        A = GameObject.Find("A");
        // The grade labels are hidden the same way; ScorePlus later recolours, with full alpha,
        // only the one grade reached.
        A.GetComponent<UILabel>().color = new Color(1f, 1f, 1f, 0f);
        B = GameObject.Find("B");
        B.GetComponent<UILabel>().color = new Color(1f, 1f, 1f, 0f);
        C = GameObject.Find("C");
        C.GetComponent<UILabel>().color = new Color(1f, 1f, 1f, 0f);

        //Activate of getting Score's script
        GetScore();
    }

    // Update is called once per frame
    void Update()
    {
      
    }

    //Getting Score
    void GetScore()
    {

        // With no stars AllScore keeps its default 0, which later shows as grade C. Otherwise the
        // time and star bonuses add up: 45 s with two stars gives 50 + 100 = 150, and 130 s with
        // one star gives -40 + 50 = 10. Every result is a multiple of 10 from 10 to 250.
        if (GameManager.StarsNumber != 0)
        {
            // The four time brackets don't overlap, so exactly one applies: 120 s or more costs
            // 40, 60 to 119 adds nothing, 30 to 59 adds 50, under 30 adds 100.
            if (GameManager.TimeArray[GameManager.LvlNumber] >= 120)
            {
                AllScore = AllScore - 40;
            }
            if (GameManager.TimeArray[GameManager.LvlNumber] < 120 && GameManager.TimeArray[GameManager.LvlNumber] >= 60)
            {
                AllScore = AllScore;
            }
            if (GameManager.TimeArray[GameManager.LvlNumber] < 60 && GameManager.TimeArray[GameManager.LvlNumber] >= 30)
            {
                AllScore = AllScore + 50;
            }
            if (GameManager.TimeArray[GameManager.LvlNumber] < 30)
            {
                AllScore = AllScore + 100;
            }
            // Stars add 50 each, so three stars still need a time under 60 s to reach the 200 that
            // grade A requires.
            switch (GameManager.StarsNumber)
            {
                case 0:
                    AllScore = 0;
                    break;
                case 1:
                    AllScore = AllScore + 50;
                    break;
                case 2:
                    AllScore = AllScore + 100;
                    break;
                case 3:
                    AllScore = AllScore + 150;
                    break;
            }
        }
        //First time or replay
        if (PlayerPrefs.GetString(GameManager.LvlNumber.ToString()) == string.Empty)
        {
            // On a retry only an improvement counts: with a best of 100 and a new 150 the total
            // gains 50 and the best becomes 150, while a lower score changes nothing. Without
            // RetryLvl the score overwrites the stored one and is added to the total in full.
            if (GameManager.RetryLvl)
            {
                if (AllScore > GameManager.Score[GameManager.lvl])
                {
                    GameManager.GeneralScore = GameManager.GeneralScore + AllScore - GameManager.Score[GameManager.lvl];
                    GameManager.Score[GameManager.lvl] = AllScore;
                }
                else
                {
                    GameManager.Score[GameManager.lvl] = System.Math.Max(AllScore, GameManager.Score[GameManager.lvl]);
                }
            }
            else
            {
                GameManager.Score[GameManager.lvl] = AllScore;
                GameManager.GeneralScore = GameManager.GeneralScore + GameManager.Score[GameManager.lvl];
            }
        }
        else if (PlayerPrefs.GetString(GameManager.LvlNumber.ToString()) == "B")
        {
            if (GameManager.RetryLvl)
            {
                if (AllScore > GameManager.Score[GameManager.lvl])
                {
                    GameManager.GeneralScore = GameManager.GeneralScore + AllScore - GameManager.Score[GameManager.lvl];
                    GameManager.Score[GameManager.lvl] = AllScore;
                }
                else
                {
                    GameManager.Score[GameManager.lvl] = System.Math.Max(AllScore, GameManager.Score[GameManager.lvl]);
                }
            }
            else
            {
                GameManager.Score[GameManager.lvl] = AllScore;
                GameManager.GeneralScore = GameManager.GeneralScore + GameManager.Score[GameManager.lvl];
            }
        }
        else if (PlayerPrefs.GetString(GameManager.LvlNumber.ToString()) == "C")
        {
            if (GameManager.RetryLvl)
            {
                if (AllScore > GameManager.Score[GameManager.lvl])
                {
                    GameManager.GeneralScore = GameManager.GeneralScore + AllScore - GameManager.Score[GameManager.lvl];
                    GameManager.Score[GameManager.lvl] = AllScore;
                }
                else
                {
                    GameManager.Score[GameManager.lvl] = System.Math.Max(AllScore, GameManager.Score[GameManager.lvl]);
                }
            }
            else
            {
                GameManager.Score[GameManager.lvl] = AllScore;
                GameManager.GeneralScore = GameManager.GeneralScore + GameManager.Score[GameManager.lvl];
            }
        }

        // Saved before ScorePlus starts, because its final step reads the total back from
        // PlayerPrefs to choose where the count-up begins.
        PlayerPrefs.SetInt("GeneralScore", GameManager.GeneralScore);

        //Pause mode...
        if (!Pause)
        {
            Score.fontSize = 50;
            StartCoroutine("ScorePlus");
        }
        else
        {
            Score.fontSize = 300;
            Score.text = "Pause";
        }

        //Get ABC
        lvl = PlayerPrefs.GetString(GameManager.LvlNumber.ToString(), "4");
        if (AllScore >= 200)
        {
            if (lvl != "A")
            {
                PlayerPrefs.SetString(GameManager.LvlNumber.ToString(), "A");
                Acounter = Acounter + 1;
                PlayerPrefs.SetInt("CountA", Acounter);
                print(Acounter);
            }
        }
        if (AllScore < 200 && AllScore >= 100)
        {
            if (lvl != "A" && lvl != "B")
            {
                PlayerPrefs.SetString(GameManager.LvlNumber.ToString(), "B");
            }
        }
        if (AllScore < 100 && AllScore >= 60)
        {
            if (lvl != "A" && lvl != "B" && lvl != "C")
            {
                PlayerPrefs.SetString(GameManager.LvlNumber.ToString(), "C");
            }
        }
    }

    /// <summary>
    /// The score and the total step by a tenth of the score, so a score of 250 shows 50, 75, …,
    /// 250 after nine 0.05 s waits; because scores are multiples of 10, the last step lands exactly
    /// on them. The time steps by 2 below 50 s, a fifth of it from 50 and a tenth from 100, and its
    /// last step is held at the level's time.
    /// </summary>
    IEnumerator ScorePlus()
    {
        //Score
        shownScore = AllScore / 10;
        while (shownScore < AllScore)
        {
            shownScore = shownScore +AllScore/10;
            yield return new WaitForSeconds(0.05f);
            Score.text = "Score: " + shownScore + "\nStars: " + "\nTime: " + time+"\nGeneral: "+generalScore;
        }
        // Stars light up one per second, each with the quiet StarsCumm sound.
        switch (GameManager.StarsNumber)
        {
            case 1:
                MusicManager.StarsCumm();
                Star1.GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 1f);
                break;
            case 2:
                MusicManager.StarsCumm();
                Star1.GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 1f);
                yield return new WaitForSeconds(1f);
                MusicManager.StarsCumm();
                Star2.GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 1f);
                break;
            case 3:
                MusicManager.StarsCumm();
                Star1.GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 1f);
                yield return new WaitForSeconds(1f);
                MusicManager.StarsCumm();
                Star2.GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 1f);
                yield return new WaitForSeconds(1f);
                MusicManager.StarsCumm();
                Star3.GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 1f);
                break;
        }
        //Time
        //Getting timeStep
        if (GameManager.TimeArray[GameManager.LvlNumber] >= 50)
        {
            timeStep = GameManager.TimeArray[GameManager.LvlNumber]/5;
        }
        if (GameManager.TimeArray[GameManager.LvlNumber] >= 100)
        {
            timeStep = GameManager.TimeArray[GameManager.LvlNumber] / 10;
        }
        else if (GameManager.TimeArray[GameManager.LvlNumber] < 50)
        {
            timeStep = 2;
        }
        while (shownTime < GameManager.TimeArray[GameManager.LvlNumber])
        {
            shownTime = System.Math.Min(shownTime + timeStep, GameManager.TimeArray[GameManager.LvlNumber]);
            time = shownTime.ToString();
            yield return new WaitForSeconds(0.01f);
            Score.text = "Score: " + shownScore + "\nStars: "+ "\nTime: " + time + "\nGeneral: " + generalScore;
        }
        // GetScore has already written the grade, so a level that just reached A reads A here and
        // Acounter is not raised a second time.
        lvl = PlayerPrefs.GetString(GameManager.LvlNumber.ToString(), "4");
        // The three bands cover every score, so one label appears after a one-second pause: A in
        // green or B in orange with a star sound, anything below 100 in red with Ough. Unlike
        // GetScore, this stores C for scores under 60 as well.
        if (AllScore >= 200)
        {
            yield return new WaitForSeconds(1f);
            MusicManager.GetStars();
            A.GetComponent<UILabel>().color = new Color(0f, 0.52f, 0f, 1f);
            if (lvl != "A")
            {
                PlayerPrefs.SetString(GameManager.LvlNumber.ToString(), "A");
                Acounter = Acounter + 1;
                PlayerPrefs.SetInt("CountA", Acounter);
                print(Acounter);
            }
        }
        if (AllScore < 200 && AllScore >= 100)
        {
            yield return new WaitForSeconds(1f);
            MusicManager.GetStars();
            B.GetComponent<UILabel>().color = new Color(1f, 0.42f, 0f, 1f);
            if (lvl != "A" && lvl != "B")
            {
                PlayerPrefs.SetString(GameManager.LvlNumber.ToString(), "B");
            }
        }
        if (AllScore < 100)
        {
            yield return new WaitForSeconds(1f);
            MusicManager.Ough();
            C.GetComponent<UILabel>().color = new Color(1f, 0f, 0f, 1f);
            if (lvl != "A" && lvl != "B" && lvl != "C")
            {
                PlayerPrefs.SetString(GameManager.LvlNumber.ToString(), "C");
            }
        }
        //GeneralScore
        if (PlayerPrefs.GetInt("GeneralScore") == AllScore)
        {
            generalScore = AllScore.ToString();
            Score.text = "Score: " + shownScore + "\nStars: " + "\nTime: " + time + "\nGeneral: " + generalScore;
        }
        else
        {
            shownGeneralScore = PlayerPrefs.GetInt("GeneralScore") - AllScore;
            while (shownGeneralScore < GameManager.GeneralScore)
            {
                shownGeneralScore = shownGeneralScore + (AllScore / 10);
                generalScore = shownGeneralScore.ToString();
                yield return new WaitForSeconds(0.05f);
                Score.text = "Score: " + shownScore + "\nStars: " + "\nTime: " + time + "\nGeneral: " + generalScore;
            }
        }
        // Writes the grades, A count and total set above; it is reached only when the coroutine
        // runs to its end.
        PlayerPrefs.Save();
    }
}
