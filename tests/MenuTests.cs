/*
 * Menu, level-select and pause screens tested through NGUI button taps. Each test seeds
 * PlayerPrefs or GameManager's static pack and level numbers, opens a scene, taps buttons by name,
 * and checks label texts, colours and the scene that loads. Most taps run 0.62 s of frames, enough
 * for the load the button starts. Where a refusal is expected, a longer run shows that nothing
 * loads.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	/// <summary>
	/// Reads the first UILabel on the named object or below it, since button texts can sit on child
	/// objects.
	/// </summary>
	static string Text(string name) => GameObject.Find(name).GetComponentInChildren<UILabel>().text;

	[Fact]
	public void PlayButtonSlidesToItsStopAndTheThemeLoopsOnTheMenusOnly()
	{
		Open("Menu");
		var play = GameObject.Find("btn_Play");
		var label = play.GetComponentInChildren<UILabel>();
		var colour = label.color;
		// After 3 s the play button has slid to about x -4, and its label has darkened to no
		// channel above 0.5.
		Engine.Run(3f);
		Assert.InRange(play.transform.position.x, -4.1f, -4f);
		Assert.NotEqual(colour, label.color);
		Assert.True(label.color.r <= 0.5f && label.color.g <= 0.5f && label.color.b <= 0.5f);
		// The title's x is 3 * 42.67 / 30.01, about 4.27, scaled to the 1920 by 1080 screen like
		// the level walls.
		Assert.Equal(3 * (1920f / 1080f * 24f) / 30.01f, GameObject.Find("Title").transform.position.x, 3);
		Assert.True(MainMusicTheme.track.isPlaying && MainMusicTheme.track.loop);

		Tap("btn_Play", 0.62f);
		Assert.Equal("SelectLevel", Application.loadedLevelName);
		// The theme object survives the load into SelectLevel and keeps playing. Loading Level1
		// stops it.
		Assert.NotNull(GameObject.Find("MainTheme"));
		Assert.True(MainMusicTheme.track.isPlaying);
		Tap("1", 0.62f);
		Assert.Equal("Level1", Application.loadedLevelName);
		Assert.False(MainMusicTheme.track.isPlaying);
	}

	[Theory]
	[InlineData(60, "Time: 60 sec")]
	[InlineData(150, "Time: 2 min")]
	[InlineData(7384, "Time: 2 hours 3 min ")]
	public void MenuShowsTheRecordWithPlayTimeInSecondsMinutesOrHours(int seconds, string time)
	{
		PlayerPrefs.SetInt("GeneralScore", 1200);
		PlayerPrefs.SetInt("CountA", 4);
		PlayerPrefs.SetInt("Death", 9);
		PlayerPrefs.SetInt("Time", seconds);
		Open("Menu");
		Assert.Equal("Score: 1200\nPassed on A: 4", Text("Score"));
		// 60 s stays in seconds and 150 s shows as 2 whole minutes. 7384 s shows as 2 hours (7200
		// s) plus 3 minutes of the 184 s left, with a trailing space.
		Assert.Equal("Fails: 9\n" + time, Text("Record"));
	}

	[Fact]
	public void LevelSelectTitlesThePackAndMakesItsTenButtonsColouredByGrade()
	{
		// Pack 2 holds levels 11 to 20, so its ten buttons are named by those numbers.
		GameManager.GridNumber = 2;
		PlayerPrefs.SetString("12", "A");
		PlayerPrefs.SetString("13", "B");
		PlayerPrefs.SetString("14", "C");
		Open("SelectLevel");
		Assert.Equal("Junior Shinobi", Text("NameGrid"));
		var grid = GameObject.Find("Grid").transform;
		Assert.Equal(10, grid.childCount);
		Assert.Equal("16", Text("16"));
		// Button 16 is the sixth button and sits at (0, -200) in the grid.
		Assert.Equal(new Vector3(0, -200, 0), grid.Find("16").localPosition);
		Assert.Equal(new Color(0.9f, 1f, 0.4f), GameObject.FindGameObjectsWithTag("Sprite1")[9].GetComponent<UISprite>().color);
		// Graded levels colour their labels: A green, B orange, C red. The first A-tagged label
		// checked stays white.
		Assert.Equal(new Color(0f, 0.52f, 0f), GameObject.FindGameObjectsWithTag("A")[1].GetComponent<UILabel>().color);
		Assert.Equal(new Color(1f, 0.4f, 0f), GameObject.FindGameObjectsWithTag("B")[2].GetComponent<UILabel>().color);
		Assert.Equal(new Color(1f, 0f, 0f), GameObject.FindGameObjectsWithTag("C")[3].GetComponent<UILabel>().color);
		Assert.Equal(Color.white, GameObject.FindGameObjectsWithTag("A")[0].GetComponent<UILabel>().color);

		Tap("13", 0.62f);
		Assert.Equal("Level13", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(1, 5, 1500, "Junior Shinobi")]
	[InlineData(2, 10, 3000, "Elder Ronin")]
	[InlineData(3, 15, 4500, "The Last Samurai")]
	[InlineData(4, 20, 6000, "Greatest Warrior")]
	public void NextPackOpensWithEnoughAGradesOrScoreElseShowsWhatIsNeeded(int pack, int aGrades, int score, string nextTitle)
	{
		GameManager.GridNumber = pack;
		// One short of both needs: pack p asks for 5p A grades or a score of 1500p.
		PlayerPrefs.SetInt("CountA", aGrades - 1);
		PlayerPrefs.SetInt("GeneralScore", score - 1);
		Open("SelectLevel");
		// The refused tap stays on SelectLevel for a full second. It shows the need on the button,
		// paints it black and plays Oufgh.
		Tap("NextGrid", 1f);
		Assert.Equal("SelectLevel", Application.loadedLevelName);
		Assert.Equal(pack, GameManager.GridNumber);
		Assert.Equal($"get {aGrades} A or {score} score to open \nnext levels", Text("NextGrid"));
		Assert.Equal(new Color(0, 0, 0), Find<UIButton>("NextGrid").defaultColor);
		Assert.True(Played("Audio/Sounds/Oufgh"));

		PlayerPrefs.SetInt("CountA", aGrades);
		Open("SelectLevel");
		Tap("NextGrid", 0.62f);
		Assert.Equal(nextTitle, Text("NameGrid"));
		Tap("btn_Back", 0.62f);
		Assert.Equal(pack, GameManager.GridNumber);

		// Score alone, with no A grades, also opens the next pack.
		PlayerPrefs.SetInt("CountA", 0);
		PlayerPrefs.SetInt("GeneralScore", score);
		Open("SelectLevel");
		Tap("NextGrid", 0.62f);
		Assert.Equal(pack + 1, GameManager.GridNumber);
	}

	[Fact]
	public void LastPackSaysAllLevelsAreOpenAndThePlayButtonStartsAtPackOne()
	{
		GameManager.GridNumber = 5;
		Open("SelectLevel");
		Tap("NextGrid", 0.62f);
		Assert.Equal(5, GameManager.GridNumber);
		// Pack 5 is the last one, so NextGrid only says so. Play from the menu then starts again
		// at pack 1.
		Assert.Equal("You've opened all the levels!", Text("NextGrid"));

		Open("Menu");
		Tap("btn_Play", 0.62f);
		Assert.Equal("Young Ashigaru", Text("NameGrid"));
	}

	[Fact]
	public void PauseRetryMenuAndExitButtons()
	{
		Open("Level4");
		Tap("btn_Pause", 0.62f);
		Assert.Equal("MenuLevels", Application.loadedLevelName);
		Assert.Equal("Pause", Find<UILabel>("ScoreLabel").text);
		Tap("btn_Retry", 0.62f);
		Assert.Equal("Level4", Application.loadedLevelName);
		Engine.Step();
		Tap("btn_Pause", 0.62f);
		Tap("btn_Menu", 0.62f);
		Assert.Equal("Menu", Application.loadedLevelName);
		// Going to the menu from the pause screen sets RetryLvl. Exit then stops the loop and
		// writes the prefs file.
		Assert.True(GameManager.RetryLvl);
		Tap("btn_Exit", 0.62f);
		Assert.True(Engine.Quit);
		Assert.True(System.IO.File.Exists(PrefsFile));
	}

	[Fact]
	public void NextLevelLoadsTheFollowingLevel()
	{
		GameManager.LvlNumber = 3;
		Open("MenuLevels");
		// Next from level 3's results loads level 4.
		Tap("btn_Next", 0.62f);
		Assert.Equal("Level4", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(1, 10, 5, 1500)]
	[InlineData(2, 20, 10, 3000)]
	[InlineData(3, 30, 15, 4500)]
	[InlineData(4, 40, 20, 6000)]
	public void NextLevelHoldsAtThePacksLastLevelUntilItsACountOrScore(int pack, int level, int aGrades, int score)
	{
		GameManager.GridNumber = pack;
		GameManager.LvlNumber = level;
		PlayerPrefs.SetInt("CountA", aGrades - 1);
		PlayerPrefs.SetInt("GeneralScore", score - 1);
		Open("MenuLevels");
		// At a pack's last level, one short on both needs, Next goes to SelectLevel. Either enough
		// score or enough A grades lets it load the following level.
		Tap("btn_Next", 1.02f);
		Assert.Equal("SelectLevel", Application.loadedLevelName);

		PlayerPrefs.SetInt("GeneralScore", score);
		Open("MenuLevels");
		Tap("btn_Next", 0.62f);
		Assert.Equal("Level" + (level + 1), Application.loadedLevelName);

		GameManager.LvlNumber = level;
		PlayerPrefs.SetInt("CountA", aGrades);
		PlayerPrefs.SetInt("GeneralScore", 0);
		Open("MenuLevels");
		Tap("btn_Next", 0.62f);
		Assert.Equal("Level" + (level + 1), Application.loadedLevelName);
	}

	[Fact]
	public void LevelFiftyEndsTheGame()
	{
		GameManager.GridNumber = 5;
		GameManager.LvlNumber = 50;
		Open("MenuLevels");
		// After level 50, Next returns to the main menu.
		Tap("btn_Next", 3f);
		Assert.Equal("Menu", Application.loadedLevelName);
	}
}
