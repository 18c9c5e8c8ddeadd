/*
 * Tests the level score screen, the game list panel on the menu, and the game info record. Each
 * score case seeds GameManager statics and PlayerPrefs for level 3 and opens MenuLevels. It then
 * runs the clock and checks the label, the saved grade, total, A count and best, and which star
 * and grade widgets are fully opaque. The panel tests click screen points and read Engine.Output
 * for logged "open" lines or errors.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ScoreAndOurAppsTests : GameTest
{
	/// <summary>
	/// GameObject.Find returns null when no active object has the name, so a missing widget fails
	/// the test with an exception.
	/// </summary>
	static float Alpha(string name) => GameObject.Find(name).GetComponent<UIWidget>().alpha;

	/// <summary>
	/// The rows expect a total to grow only on a retry that beats the stored best: 100 + (150 − 90)
	/// = 160 in the second row. In the fourth row the score 10 is below the best 50, so the total
	/// and best stay put. A saved grade is not lowered: the fifth row keeps A.
	/// </summary>
	[Theory]
	[InlineData(3, 24, "", false, 0, 0, "Score: 250\nStars: \nTime: 24\nGeneral: 250", 250, "A", 1, 250)]
	[InlineData(2, 45, "C", true, 90, 100, "Score: 150\nStars: \nTime: 45\nGeneral: 160", 160, "B", 0, 150)]
	[InlineData(3, 24, "B", true, 150, 400, "Score: 250\nStars: \nTime: 24\nGeneral: 500", 500, "A", 1, 250)]
	[InlineData(1, 130, "", true, 50, 300, "Score: 10\nStars: \nTime: 130\nGeneral: 300", 300, "C", 0, 50)]
	[InlineData(1, 130, "A", false, 0, 300, "Score: 10\nStars: \nTime: 130\nGeneral: 300", 300, "A", 0, 0)]
	public void ScoreScreenScoresStarsAndTimeSavesGradeAndTotalAndCountsThemUp(
		int stars, int time, string grade, bool retry, int best, int total, string text, int newTotal, string newGrade, int aCount, int newBest)
	{
		// Level 3 serves as the number, the index into Score and TimeArray, and the PlayerPrefs
		// grade key "3".
		GameManager.LvlNumber = GameManager.lvl = 3;
		GameManager.Score[3] = best;
		GameManager.StarsNumber = stars;
		GameManager.TimeArray[3] = time;
		GameManager.RetryLvl = retry;
		PlayerPrefs.SetString("3", grade);
		PlayerPrefs.SetInt("GeneralScore", total);
		Open("MenuLevels");
		// Eight seconds gives the count-up time to finish before the label is read.
		Engine.Run(8f);
		Assert.Equal(text, Find<UILabel>("ScoreLabel").text);
		Assert.Equal(newTotal, PlayerPrefs.GetInt("GeneralScore"));
		Assert.Equal(newGrade, PlayerPrefs.GetString("3"));
		Assert.Equal(aCount, PlayerPrefs.GetInt("CountA"));
		Assert.Equal(newBest, GameManager.Score[3]);
		Assert.Equal(new[] { 1f, stars > 1 ? 1f : 0f, stars > 2 ? 1f : 0f }, new[] { Alpha("Star1"), Alpha("Star2"), Alpha("Star3") });
		var shown = stars == 3 ? "A" : stars == 2 ? "B" : "C";
		// Exactly one letter is opaque, chosen from this run's stars, so the fifth row shows C
		// while A stays saved.
		Assert.Equal(new[] { shown == "A", shown == "B", shown == "C" }, new[] { "A", "B", "C" }.Select(g => Alpha(g) == 1f));
	}

	[Fact]
	public void PausedScoreScreenShowsPause()
	{
		ScoreManager.Pause = true;
		Open("MenuLevels");
		Engine.Run(3f);
		var label = Find<UILabel>("ScoreLabel");
		Assert.Equal("Pause", label.text);
		Assert.Equal(300, label.fontSize);
	}

	static bool Opened(string game) => Engine.Output.Contains("open http://127.0.0.1:8765/games/" + game + ".html");

	static void Click(float x, float y)
	{
		Engine.Click(x, y);
		// Stepping once lets the click's handler run before the next assertion.
		Engine.Step();
	}

	[Fact]
	public void OurGamesPanelLoadsTheListOpensPagesClosesAndOpensAGamesLink()
	{
		Open("Menu");
		Engine.Run(0.3f);
		// The text must match the logged line exactly.
		Assert.Contains("All 9 textures are successfuly loaded", Engine.Output);
		Click(400, 230);
		Assert.False(Opened("1"));
		Click(1380, 920);
		Click(400, 250);
		Assert.True(Opened("9"));
		Click(450, 920);
		Click(400, 250);
		Assert.True(Opened("1"));
		Click(1600, 130);
		Click(1380, 920);
		Click(400, 250);
		Click(400, 250);
		// These counts cover the whole run, including the clicks after the close at (1600, 130).
		Assert.Equal(2, Engine.Output.Count(line => line.EndsWith("/games/1.html")));
		Assert.Equal(1, Engine.Output.Count(line => line.EndsWith("/games/9.html")));
	}

	[Fact]
	public void OurGamesPanelOnlyLogsAFailedDownload()
	{
		var url = Scenes.OurAppsUrl;
		Scenes.OurAppsUrl = "http://127.0.0.1:9/OurApps.xml";
		// The finally block restores the static URL so later tests get the normal list.
		try
		{
			Open("Menu");
			Engine.Run(0.1f);
			Click(400, 230);
			Click(400, 250);
			Assert.Contains(Engine.Output, line => line.StartsWith("ERROR: "));
			// A failed download must log an error and open no page.
			Assert.DoesNotContain(Engine.Output, line => line.StartsWith("open "));
		}
		finally
		{
			Scenes.OurAppsUrl = url;
		}
	}

	[Fact]
	public void GameInfoXmlRoundTrips()
	{
		var read = new mdl_GameInfo();
		read.Deserialize(new mdl_GameInfo(7, "Koi Pond", "http://127.0.0.1/games/7.html", "http://127.0.0.1/pictures/7.png").Serialize());
		Assert.Equal(new object[] { 7, "Koi Pond", "http://127.0.0.1/games/7.html", "http://127.0.0.1/pictures/7.png" },
			new object[] { read.Id, read.GameName, read.GameInfo, read.PictUrl });
	}
}
