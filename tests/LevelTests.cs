using System;
using System.IO;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	/// <summary>
	/// Adds a named box collider at the point and tags it. The tag sets how the hero treats the
	/// box: GameController acts as a wall he can jump from, Cube as a block he cannot, and Fire
	/// kills him.
	/// </summary>
	static void Block(string name, float x, float y, string tag) => Scenes.Box(Scenes.Make(name, x, y)).tag = tag;
	static float X(string name) => GameObject.Find(name).transform.position.x;

	[Fact]
	public void LevelSetUpPicksThePacksBackgroundRestoresDeathsAndFitsTheAspect()
	{
		PlayerPrefs.SetInt("Death", 7);
		Open("Level23");
		// koef is the aspect of the 1920 by 1080 screen, about 1.778, so widt is about 42.67. The
		// wall is expected at -10 * 42.67 / 30.01, about -14.22, so the level lays itself out from
		// the screen width.
		float koef = 1920f / 1080f, widt = koef * 24;
		Assert.Equal("Sprites/фон 3", Find<SpriteRenderer>("Background").sprite.name);
		Assert.Equal(7, GameManager.DieCount);
		Assert.Equal(Find<SpriteRenderer>("Background").color, Find<SpriteRenderer>("Grass").color);
		Assert.Equal(new Vector3(koef, koef, koef), GameObject.Find("Background").transform.localScale);
		Assert.Equal(new Vector3(koef, 1, 1), GameObject.Find("Grass").transform.localScale);
		Assert.Equal(-10 * widt / 30.01f, X("Wall"), 3);
		Assert.InRange(Hero.transform.position.x, -8f, -7.8f);
		Assert.Null(GameObject.Find("PanelTips"));
		// Raising the count and stepping a single frame shows the level writes the death count
		// back to PlayerPrefs within that frame, so 7 becomes 8.
		GameManager.DieCount++;
		Engine.Step();
		Assert.Equal(8, PlayerPrefs.GetInt("Death"));
	}

	/// <summary>
	/// Levels 10/11, 30/31 and 50 sit at pack edges. Each run of ten levels shares one background,
	/// so level 10 takes the first and level 11 the second.
	/// </summary>
	[Theory]
	[InlineData(10, "1")]
	[InlineData(11, "2")]
	[InlineData(30, "3")]
	[InlineData(31, "4")]
	[InlineData(50, "5")]
	public void BackgroundFollowsThePack(int level, string background)
	{
		OpenLevel(level, () => { });
		Assert.Equal("Sprites/фон " + background, Find<SpriteRenderer>("Background").sprite.name);
	}

	[Theory]
	[InlineData(1, "Tips", "Tap to jump near a wall")]
	[InlineData(2, "Tips", "You can jump from this blocks")]
	[InlineData(4, "Tips", "This blocks can be destroyed")]
	[InlineData(5, "Tips", "Beware of spikes!")]
	[InlineData(6, "Tips", "This stuff can hurt you!")]
	[InlineData(8, "Tip1", "Beware!")]
	[InlineData(9, "Tip1", "Portal!")]
	[InlineData(15, "Tip1", "Press it!")]
	[InlineData(3, null, null)]
	public void TipsFollowTheLevel(int level, string tip, string text)
	{
		OpenLevel(level, () => { });
		// Level 3 has no tip, so the whole panel is absent.
		if (tip == null)
		{
			Assert.Null(GameObject.Find("PanelTips"));
			return;
		}
		Assert.Equal(text, Find<UILabel>(tip).text);
		// Levels that use Tip1 drop the Tips label and widen Tip1's sprite to 1.5.
		if (tip == "Tip1") Assert.Null(GameObject.Find("Tips"));
		if (tip == "Tip1") Assert.Equal(1.5f, GameObject.Find("Tip1").transform.Find("Sprite").localScale.x);
	}

	[Fact]
	public void HeroRunsTurnsAtWallsDiesInFireAndComesBackAtStart()
	{
		OpenLevel(1, () =>
		{
			Block("Block", -3, 0.5f, "GameController");
			Block("Fire", -9.5f, 0.5f, "Fire");
		});
		// Kept so the test can later check that this hero object is destroyed and replaced rather
		// than moved back.
		var first = Hero;
		// From about -8 at speed 7, 0.3 s carries him about 2.1 units, to about -5.9.
		Engine.Run(0.3f);
		Assert.InRange(first.transform.position.x, -6.2f, -5.6f);
		Engine.Run(0.5f);
		// By now he has met the block at -3, so his speed and his facing are both flipped to the
		// left.
		Assert.True(first.GetComponent<HeroController>().speed < 0 && first.transform.localScale.x < 0);
		Assert.InRange(first.transform.position.x, -6f, -4f);
		Engine.Run(0.9f);
		// Running left, he reaches the fire at -9.5. The halved height and the DeathSmoke flag
		// mark his death.
		Assert.Equal(0.5f, first.transform.localScale.y);
		Assert.True(first.GetComponent<Animator>().GetBool("DeathSmoke"));
		Engine.Run(0.7f);
		Assert.True(first == null);
		Assert.NotSame(first, Hero);
		// The replacement hero stands near the start and faces right again.
		Assert.InRange(Hero.transform.position.x, -8f, -6f);
		Assert.True(Hero.transform.localScale.x > 0);
	}

	[Theory]
	[InlineData("GameController", true)]
	[InlineData("Cube", false)]
	public void HeroInTheAirJumpsOnAClickNextToAWallButNotNextToACube(string tag, bool jumps)
	{
		// The block is level with the hero, who is placed in the air at height 3.5. Only its tag
		// differs between the cases.
		OpenLevel(1, () => Block("Block", -6.6f, 3.5f, tag));
		Hero.transform.position = new Vector3(-8, 3.5f, 0);
		Engine.Press(KeyCode.Mouse0);
		Engine.Step();
		Assert.Equal(jumps, HeroController.HeroJump);
		// A jump sets an upward velocity of 5.5 and plays Jump2. Next to a Cube, the click does
		// nothing.
		Assert.Equal(jumps ? 5.5f : 0f, Hero.rigidbody2D.velocity.y);
		Assert.Equal(jumps, Played("Audio/Sounds/Jump2"));
	}

	[Fact]
	public void HeroJumpsFromTheGroundNextToACubeAndLandsToRunAtGroundSpeed()
	{
		OpenLevel(1, () => Block("Block", -6.6f, 0.5f, "Cube"));
		var hero = Hero.GetComponent<HeroController>();
		// Ground speed is 7. In the air it drops to 4, and the first music track is silent until
		// he has landed by 0.4 s.
		Assert.Equal(7f, hero.speed);
		Engine.Press(KeyCode.Mouse0);
		Engine.Run(0.1f);
		Assert.True(HeroController.HeroJump);
		Assert.Equal(0f, MusicManager.track1.volume);
		Assert.Equal(4f, hero.speed);
		Engine.Run(0.3f);
		Assert.False(HeroController.HeroJump || HeroController.OnJump);
		Assert.Equal(1f, MusicManager.track1.volume);
		Assert.Equal(7f, hero.speed);
	}

	[Theory]
	[InlineData("Wall", 7f)]
	[InlineData("Ground", 4f)]
	public void HeroRunsOnWhereHisRaysMeetNothing(string missing, float speed)
	{
		OpenLevel(1, () => { });
		// Find returns one object at a time, so the loop turns matches off one by one until none
		// is found. The loop ends only because deactivated objects are no longer found.
		for (GameObject go; (go = GameObject.Find(missing)) != null;) go.SetActive(false);
		Engine.Run(0.1f);
		Assert.InRange(Hero.transform.position.x, -7.6f, -6.5f);
		// Without walls he keeps ground speed 7. Without ground he moves at the air speed of 4, so
		// after 0.1 s he is at about -7.3 or -7.6.
		Assert.Equal(speed, Hero.GetComponent<HeroController>().speed);
	}

	[Fact]
	public void EnemyPatrolsTurnsAtWallsAndHopsWhenTheHeroJumps()
	{
		EnemyController enemy = null;
		OpenLevel(1, () =>
		{
			Block("Block", -4, 0.5f, "GameController");
			// Two EnemyWall boxes at x -3 and 3 fence the enemy in on the upper row.
			foreach (var x in new[] { -3f, 3f }) Block("EnemyWall", x, 10, "GameController");
			enemy = Scenes.Enemy(0, 10);
		});
		Engine.Run(0.5f);
		// After 0.5 s the enemy is near 1.5, heading toward the wall at 3. By the next check it
		// has turned back.
		Assert.InRange(enemy.transform.position.x, 1.4f, 1.7f);
		Engine.Run(0.5f);
		Assert.True(enemy.transform.localScale.x < 0);
		Assert.InRange(enemy.transform.position.x, 0f, 1.9f);
		var hero = Hero.GetComponent<HeroController>();
		while (hero.speed < 0) Engine.Step();
		Engine.Press(KeyCode.Mouse0);
		Engine.Run(0.04f);
		Assert.True(HeroController.HeroJump);
		Assert.True(enemy.anim.GetBool("Jump"));
		// The hero's jump makes the enemy hop, with an upward velocity of 1 and its Jump flag set.
		Assert.Equal(1f, enemy.rigidbody2D.velocity.y);
	}

	[Fact]
	public void EnemyTurnsToFaceTheHeroAndSpeedsUpWhenHeSpotsIt()
	{
		EnemyController enemy = null;
		OpenLevel(1, () => enemy = Scenes.Enemy(0, 0.5f));
		// Unspotted, the enemy moves at MoveSpeed. Standing on the hero's row to his right, it is
		// seen within 0.1 s.
		Assert.Equal(enemy.MoveSpeed, enemy.Speed);
		Engine.Run(0.1f);
		Assert.True(enemy.transform.localScale.x < 0);
		Assert.Equal(enemy.AttackSpeed, enemy.Speed);
		Assert.True(enemy.anim.GetBool("Attack"));
		Assert.True(Played("Audio/Sounds/Jump1"));
		var x = enemy.transform.position.x;
		Engine.Step();
		// At attack speed, one frame moves it 0.2 to the left, toward the hero.
		Assert.Equal(x - 0.2f, enemy.transform.position.x, 3);
	}

	[Fact]
	public void EveryEnemyChargesTheWayItFacesWhenTheHeroSpotsOneOnHisLeft()
	{
		EnemyController other = null, spotted = null;
		OpenLevel(1, () =>
		{
			other = Scenes.Enemy(0, 10);
			spotted = Scenes.Enemy(-9, 0.5f);
		});
		// The upper enemy is set to face and move left, away from the hero's line of sight.
		other.speedVec = -1;
		other.transform.localScale = new Vector3(-0.25f, 0.25f, 1);
		Engine.Run(0.04f);
		Assert.True(HeroController.enemySpottedLeft);
		var x = other.transform.position.x;
		Engine.Step();
		// Although this enemy was not spotted itself, it charges 0.2 a frame to the left once
		// enemySpottedLeft is set. The spotted enemy's Speed is positive.
		Assert.Equal(x - 0.2f, other.transform.position.x, 3);
		Assert.True(spotted.Speed > 0);
	}

	[Theory]
	[InlineData(typeof(SawLeft), "Sprites/BloodSawLeft")]
	[InlineData(typeof(SawRight), "Sprites/BloodSaw")]
	[InlineData(typeof(SawTop), "Sprites/BloodSawTop")]
	[InlineData(typeof(SawBot), "Sprites/BloodSawBot")]
	public void SawKillsTheHeroWhoComesBackAtStartWithSmokeAndTheBloodySawFades(Type saw, string bloodySprite)
	{
		OpenLevel(1, () =>
		{
			Block("Block", -4, 0.5f, "GameController");
			// Trap is generic, so the saw type from the test data is bound through reflection.
			typeof(Scenes).GetMethod("Trap").MakeGenericMethod(saw).Invoke(null, new object[] { "Saw", -12f, 0.5f });
		});
		var first = Hero;
		// The hero turns at the block at -4 and runs left into the saw at -12 within 1.5 s.
		Engine.Run(1.5f);
		Assert.True(first == null);
		// Expected: one death, a sound from Audio/Sounds on the third track, blood near -11.1, and
		// the saw swapped to its bloody sprite drawn at order 3.
		Assert.Equal(1, GameManager.DieCount);
		Assert.StartsWith("Audio/Sounds/", MusicManager.track3.clip.name);
		Assert.InRange(X("Blood"), -11.3f, -10.9f);
		var sprite = Find<SpriteRenderer>("Saw");
		Assert.Equal(bloodySprite, sprite.sprite.name);
		Assert.Equal(3, sprite.sortingOrder);
		Engine.Run(1f);
		Assert.Null(GameObject.Find("Blood"));
		// A second later the blood is gone, and a new hero and his smoke stand at exactly -8.
		Assert.Equal(-8f, Hero.transform.position.x);
		Assert.Equal(-8f, X("Smoke"));
		Engine.Run(1f);
		Assert.Null(GameObject.Find("Smoke"));
		Assert.Equal(1, GameManager.direction);
		Engine.Run(0.8f);
		// After 0.8 s more, the bloody saw has faded to an alpha between 0.3 and 0.6.
		Assert.InRange(sprite.color.a, 0.3f, 0.6f);
	}

	[Fact]
	public void SpikeKillsTheHeroCalmsTheEnemyAndTheHeroComesBack()
	{
		EnemyController enemy = null;
		OpenLevel(1, () =>
		{
			enemy = Scenes.Enemy(0.5f, 0.5f);
			// The spike at -6 lies in his path: from -8 at speed 7 he reaches it in about 0.29 s.
			Scenes.Trap<DeathSpike>("Spike", -6, -0.3f);
		});
		Engine.Run(0.1f);
		Assert.Equal(enemy.AttackSpeed, enemy.Speed);
		Engine.Run(0.2f);
		// A plain null check holds here because the tag search returns no object at all while the
		// hero is dead.
		Assert.Null(Hero);
		Assert.Equal(1, GameManager.DieCount);
		Assert.True(DeathSpike.IsDead);
		// His death calms the enemy back to MoveSpeed and clears its Attack flag.
		Assert.Equal(enemy.MoveSpeed, enemy.Speed);
		Assert.False(enemy.anim.GetBool("Attack"));
		Engine.Run(1f);
		Assert.Equal(-8f, Hero.transform.position.x);
		Assert.False(DeathSpike.IsDead);
	}

	[Fact]
	public void FireGoesOffAndOnEveryThreeSecondsAndTheSpitIsSentBackHiddenInsideWalls()
	{
		OpenLevel(1, () =>
		{
			Block("Fire", 2, 20, "Fire");
			Scenes.Make("FireTrap", 2, 21).AddComponent<DeathFire>();
			Scenes.Make("SpitTrap", 0, 20).AddComponent<SpitDeath>();
			Block("SpitWall", 0, 25, "GameController");
		});
		// Death1 is the spit the trap creates at start. With no rotation it flies left at 10 and
		// is mirrored.
		var spit = GameObject.Find("Death1");
		Assert.Same(GameObject.Find("SpitTrap").transform, spit.transform.parent);
		Assert.Equal(new Vector2(-10, 0), spit.rigidbody2D.velocity);
		Assert.Equal(-1f, spit.transform.localScale.x);
		// Inside SpitWall the spit is hidden with alpha 0. Outside any wall it shows again.
		spit.transform.position = new Vector3(0, 25, 0);
		Engine.Step();
		Assert.Equal(0f, spit.GetComponent<SpriteRenderer>().color.a);
		spit.transform.position = new Vector3(-5, 30, 0);
		Engine.Step();
		Assert.Equal(1f, spit.GetComponent<SpriteRenderer>().color.a);
		// The fire is still there at 2.8 s and gone by 3.0 s, when the spit is also sent back to
		// the trap at (0, 20). The fire returns three seconds later.
		Engine.Run(2.8f);
		Assert.NotNull(GameObject.Find("Fire"));
		Engine.Run(0.2f);
		Assert.Null(GameObject.Find("Fire"));
		Assert.Equal(new Vector3(0, 20, 0), spit.transform.position);
		Engine.Run(3f);
		Assert.NotNull(GameObject.Find("Fire"));
	}

	[Theory]
	[InlineData(89.9999f, -10f)]
	[InlineData(269.9999f, 10f)]
	public void SpitTrapTurnedDownOrUpFiresThatWay(float angle, float velocity)
	{
		// Turned about 90 degrees, the left-going spit goes down; turned about 270 degrees, it
		// goes up.
		OpenLevel(1, () => Scenes.Make("SpitTrap", 0, 20).AddComponent<SpitDeath>().transform.localRotation = Quaternion.Euler(0, 0, angle));
		Assert.Equal(new Vector2(0, velocity), GameObject.Find("Death1").rigidbody2D.velocity);
	}

	[Fact]
	public void LevelButtonWorksTheObjectsSetOnIt()
	{
		OpenLevel(1, () => Scenes.ButtonWithWorks(-6, 25));
		var cube = GameObject.Find("DeathCube");
		// Before the press, the cube hangs with no gravity and Appear is invisible.
		Assert.Equal(0f, cube.rigidbody2D.gravityScale);
		Assert.Equal(0f, Find<SpriteRenderer>("Appear").color.a);
		Engine.Run(0.3f);
		Assert.True(Played("Audio/Sounds/MenuButtonPressedVoice"));
		// The press gives the upper cube gravity 1 and the lower one -1, so the lower one falls
		// upward. It also moves Appear to y 25 and the spit trap to 32.
		Assert.Equal(1f, cube.rigidbody2D.gravityScale);
		Assert.Equal(-1f, GameObject.Find("DeathCubeBot").rigidbody2D.gravityScale);
		Assert.Equal(25f, GameObject.Find("Appear").transform.position.y);
		Assert.Equal(32f, GameObject.Find("SpitTrap").transform.position.y);
		// The cube is moved away so the test can show it is put back later.
		cube.transform.position = new Vector3(-8, 10, 0);
		Engine.Run(1.7f);
		Assert.Equal(27f, GameObject.Find("MovingBlock").transform.position.y, 3);
		Assert.Equal(4f, X("SlidingBlock"), 3);
		Engine.Run(0.5f);
		// The moving and sliding blocks stop at y 27 and x 4 and stay there, while Appear keeps
		// brightening past alpha 1.
		Assert.Equal(27f, GameObject.Find("MovingBlock").transform.position.y, 3);
		Assert.Equal(4f, X("SlidingBlock"), 3);
		Assert.True(Find<SpriteRenderer>("Appear").color.a > 1f);
		Assert.Equal(1f, cube.rigidbody2D.gravityScale);
		Engine.Run(2.9f);
		// About 5.4 s after the level opens, the cube is reset: no gravity, and back at (-8, 25).
		Assert.Equal(0f, cube.rigidbody2D.gravityScale);
		Assert.Equal(new Vector3(-8, 25, 0), cube.transform.position);
	}

	[Fact]
	public void BrokenCubeBreaksUnderTheHero()
	{
		OpenLevel(1, () => Scenes.BrokenCube(-6));
		// He reaches the cube at -6 within 0.3 s. Its Destroy flag and its sound start, and the
		// object is gone a second later.
		Engine.Run(0.3f);
		Assert.True(Find<Animator>("BrokenCube").GetBool("Destroy"));
		Assert.True(Played("Audio/Experiment/BundleOfLumber"));
		Engine.Run(1f);
		Assert.Null(GameObject.Find("BrokenCube"));
	}

	[Fact]
	public void PortalMovesTheHeroToTheFarPortalOnTheSideHeFacesAndMovesEnemies()
	{
		EnemyController enemy = null;
		OpenLevel(1, () =>
		{
			Scenes.Portal("Port1", "Port2", -5, 0.5f);
			Scenes.Portal("Port2", "Port1", 5, 0.5f);
			Scenes.Portal("Port3", "Port4", 0, 10);
			Scenes.Portal("Port4", "Port3", 8, 10);
			enemy = Scenes.Enemy(-2, 10);
		});
		var first = Hero;
		Engine.Run(0.7f);
		// The hero enters Port1 at -5 and is destroyed. The enemy on the upper row enters Port3 at
		// 0 and comes out past Port4 at 8.
		Assert.True(first == null);
		Assert.True(Played("Audio/Experiment/Portal"));
		Assert.InRange(enemy.transform.position.x, 10.2f, 11f);
		Engine.Run(0.7f);
		// The new hero appears just right of Port2 at 5, and Port1 is shrunk to 0.7 wide.
		Assert.InRange(Hero.transform.position.x, 5.85f, 6.6f);
		Assert.Equal(0.7f, GameObject.Find("Port1").transform.localScale.x);
		Engine.Run(3.4f);
		// 3.4 s later he is back on the left side facing left, and the game's direction is -1.
		Assert.InRange(Hero.transform.position.x, -7.5f, -5.59f);
		Assert.True(Hero.transform.localScale.x < 0);
		Assert.Equal(-1, GameManager.direction);
	}

	[Fact]
	public void StarIsCounted()
	{
		OpenLevel(1, () => Scenes.Star(-6));
		Engine.Run(0.5f);
		// Touching the star at -6 adds one to the count, removes the star and plays nStar1.
		Assert.Equal(1, GameManager.StarsNumber);
		Assert.Null(GameObject.Find("Star"));
		Assert.True(Played("Audio/Sounds/nStar1"));
	}

	[Fact]
	public void ExitSpinsTheHeroAwaySavesTheLevelAndItsTimeAndShowsTheScore()
	{
		PlayerPrefs.SetInt("Time", 100);
		// This opens the registered Level1 rather than the level base. Within 3 s the hero reaches
		// the exit, spins away with a nonzero z angle, and direction becomes 0.
		Open("Level1");
		Engine.Run(3f);
		Assert.True(Played("Audio/Sounds/HeroAppear"));
		Assert.Equal(0, GameManager.direction);
		Assert.NotEqual(0f, Hero.transform.eulerAngles.z);
		// The time array slot and the Level1 key both hold 2, and the 3 s played are added to the
		// 100 saved, giving 103.
		Assert.Equal(2, GameManager.TimeArray[1]);
		Assert.Equal(2, PlayerPrefs.GetInt("Level1"));
		Assert.Equal(103, PlayerPrefs.GetInt("Time"));
		Engine.Run(2f);
		Assert.Equal("MenuLevels", Application.loadedLevelName);
		// Each record is an id, a semicolon, a type number and a bar. The two records must also
		// reach the file in PlayerPrefs' tab-separated string format.
		var record = new Guid().ToString() + ";1|";
		Assert.Equal(record + record, PlayerPrefs.GetString("World1"));
		Assert.Contains("World1\ts\t" + record + record, File.ReadAllLines(PrefsFile));
	}

	[Fact]
	public void LevelObjectRecordRoundTrips()
	{
		// Serialize on one object and DeSerialize on a second must carry over the id and the type.
		var saved = new GameObject().AddComponent<LevelObject>();
		saved.ID = Guid.NewGuid();
		saved.GoType = GameObjectTypes.HighBlock;
		var read = new GameObject().AddComponent<LevelObject>();
		read.DeSerialize(saved.Serialize());
		Assert.Equal(saved.ID, read.ID);
		Assert.Equal(GameObjectTypes.HighBlock, read.GoType);
	}
}
