using System;
using UnityEngine;

/// <summary>
/// The scenes and prefabs the scripts name, with only the names, tags, colliders, components and
/// inspector fields that the scripts look up, as Unity's editor would have set them.
/// </summary>
public static class Scenes
{
	public const string Splash = "Splash";
	/// <summary>The games list of the replacement server in stubs/ourapps.</summary>
	public static string OurAppsUrl = Environment.GetEnvironmentVariable("OURAPPS_URL") ?? "http://127.0.0.1:8765/OurApps.xml";

	public static void Register()
	{
		Engine.Scenes[Splash] = () =>
		{
			var splash = Make("Splash");
			splash.AddComponent<UISprite>().alpha = 0;
			splash.AddComponent<StartScreenController>();
		};
		Engine.Scenes["Menu"] = Menu;
		Engine.Scenes["SelectLevel"] = SelectLevel;
		Engine.Scenes["Level"] = Level;
		Engine.Scenes["MenuLevels"] = MenuLevels;

		Engine.Prefabs["s_Hero"] = hero =>
		{
			hero.tag = "Player";
			hero.AddComponent<SpriteRenderer>();
			hero.AddComponent<Rigidbody2D>();
			Box(hero, 0.8f, 1f);
			hero.AddComponent<HeroController>().anim = hero.AddComponent<Animator>();
		};
		Engine.Prefabs["Blood"] = blood => blood.AddComponent<SpriteRenderer>();
		Engine.Prefabs["Smoke"] = smoke => smoke.AddComponent<SpriteRenderer>();
		Engine.Prefabs["DeathBlocks/Death1"] = spit =>
		{
			spit.AddComponent<SpriteRenderer>();
			spit.AddComponent<Rigidbody2D>().gravityScale = 0;
			Box(spit, 0.5f, 0.5f, true);
			spit.AddComponent<SpitCollide>();
		};
		Engine.Prefabs["NGUI/UI Root"] = root =>
		{
			var tips = Make("PanelTips", 0, 0, root);
			Label("Tips", tips, "Tap to jump near a wall");
			Make("Sprite", 0, 0, Label("Tip1", tips, "Jump!")).AddComponent<UISprite>();
			Make("ArrowBigRight", 0, 0, tips).AddComponent<UISprite>();
			Make("ArrowBigLeft", 0, 0, tips).AddComponent<UISprite>();
			var time = Label("Time", root);
			time.AddComponent<TimeScore>().myLabel = time.GetComponent<UILabel>();
			Button(Make("btn_Pause", 0, 0, root), "PauseMenu");
		};
		Engine.Prefabs["Buttons/ButtonUI"] = button =>
		{
			Label("Number", button);
			foreach (var grade in new[] { "A", "B", "C" }) Label(grade, button, grade).tag = grade;
			Make("Sprite", 0, 0, button).AddComponent<UISprite>().tag = "Sprite1";
			var manager = button.AddComponent<LevelManager>();
			button.AddComponent<UIButton>().onClick.Add(new EventDelegate(manager, "Play"));
		};
	}

	static void Menu()
	{
		Make("MusicManager").AddComponent<MusicManager>();
		Make("MainTheme").AddComponent<MainMusicTheme>();
		Box(Make("Stop", -5, 0)).tag = "GameController";
		var play = Make("btn_Play", 0, 0);
		Box(play);
		Label("Label", play, "Play");
		play.AddComponent<MenuButtons>();
		Button(play, "SelectLvl");
		Make("Title", 3, 5).AddComponent<RepositionMenu>();
		var score = Label("Score", null);
		score.AddComponent<ShowGeneralScore>().label = score.GetComponent<UILabel>();
		var record = Label("Record", null);
		record.AddComponent<DeathAndTimeScore>().MyLabl = record.GetComponent<UILabel>();
		Button(Make("btn_Exit"), "Exit");
		var apps = Make("OurApps").AddComponent<OurAppsPan>();
		apps.url = OurAppsUrl;
		apps.border = 0.1f;
	}

	static void SelectLevel()
	{
		Make("MusicManager").AddComponent<MusicManager>();
		Label("Label", Make("NameGrid"));
		var grid = Make("Grid").AddComponent<UIGrid>();
		grid.maxPerLine = 5;
		grid.gameObject.AddComponent<MainMenuManager>().Levels = grid;
		var next = Make("NextGrid");
		next.AddComponent<UISprite>();
		Label("Label", next, "Next");
		Button(next, "NextLevelsGrid");
		Button(Make("btn_Back"), "SelectLvl");
		Button(Make("btn_Menu"), "ToMenu");
	}

	/// <summary>
	/// One small level for every number: the hero runs right from "Start" over three stars and a
	/// button onto the exit; the traps, the enemy and the portals stand off his path.
	/// </summary>
	static void Level()
	{
		LevelBase();
		foreach (var x in new[] { -4f, 0f, 4f }) Star(x);
		Box(Make("Exit", 8, 0.5f), 1, 1, true).AddComponent<Exit>();
		BrokenCube(6);

		// Off the hero's path, above the level.
		foreach (var x in new[] { -6f, 6f }) Box(Make("EnemyWall", x, 10), 1, 3).tag = "GameController";
		Enemy(0, 10);
		Trap<SawLeft>("Saw", -8, 20);
		Trap<SawRight>("SawRight", -6, 20);
		Trap<SawTop>("SawTop", -4, 20);
		Trap<SawBot>("SawBot", -2, 20);
		Trap<DeathSpike>("Spike", 0, 20);
		Box(Make("Fire", 2, 20)).tag = "Fire";
		Make("FireTrap", 2, 21).AddComponent<DeathFire>();
		ButtonWithWorks(2, 25);
		Portal("Port1", "Port2", -4, 35);
		Portal("Port2", "Port1", 4, 35);
		var levelObjects = Make("LevelObjects", 0, 40);
		foreach (var x in new[] { -2f, 2f }) Make("HighBlock", x, 0, levelObjects).AddComponent<LevelObject>().go_type = GameObjectTypes.HighBlock;
	}

	public static void Star(float x) => Box(Make("Star", x, 0.5f), 0.5f, 0.5f, true).AddComponent<EveryCoinHelp>();

	/// <summary>A breakable cube set into the ground under the hero's path.</summary>
	public static void BrokenCube(float x)
	{
		var broken = Box(Make("BrokenCube", x, -0.5f));
		broken.AddComponent<BrokenCubes>().anim = broken.AddComponent<Animator>();
	}

	/// <summary>An enemy one unit wide, facing right, that hops with the hero.</summary>
	public static EnemyController Enemy(float x, float y)
	{
		var enemy = Make("Enemy", x, y);
		enemy.tag = "Enemy";
		enemy.transform.localScale = new Vector3(0.25f, 0.25f, 1);
		enemy.AddComponent<Rigidbody2D>();
		var controller = Box(enemy, 4, 4).AddComponent<EnemyController>();
		controller.anim = enemy.AddComponent<Animator>();
		controller.Jump = true;
		return controller;
	}

	/// <summary>A button on the hero's path at x, and what it works at the given height off his path.</summary>
	public static void ButtonWithWorks(float x, float height)
	{
		foreach (var (name, tag, y) in new[] { ("DeathCube", "DeathTag", 0f), ("DeathCubeBot", "DeathBot", 2f) })
		{
			var cube = Make(name, -8, y + height);
			cube.tag = tag;
			cube.AddComponent<Rigidbody2D>().gravityScale = 0;
		}
		var works = new GameObject[]
		{
			Make("DeathWall", -8, height + 1).AddComponent<DeathWall>().gameObject,
			Make("DeathWallBot", -8, height + 3).AddComponent<DeathWallBot>().gameObject,
			Sprite(Make("Appear", -4, height + 2)).AddComponent<ObjectsAppear>().gameObject,
			Sprite(Make("MovingBlock", 0, height + 2)).AddComponent<ObjectAction>().gameObject,
			Sprite(Make("SlidingBlock", 4, height + 2)).AddComponent<ObjectMoveInGorizontal>().gameObject,
			Make("SpitTrap", 8, height + 2).AddComponent<SpitDeath>().gameObject,
		};
		Box(Make("LevelButton", x, 0.2f), 0.8f, 0.4f, true).AddComponent<LevelButton>().Objects = works;
	}

	/// <summary>What every level has: the managers, the background, the ground between two walls, "Start" and the hero.</summary>
	public static void LevelBase()
	{
		Make("GameManager").AddComponent<GameManager>();
		Make("MusicManager").AddComponent<MusicManager>();
		var background = Make("Background");
		background.AddComponent<SpriteRenderer>();
		background.AddComponent<ChahgeBG>();
		background.AddComponent<ScalerAll>();
		var grass = Make("Grass", 0, -1);
		grass.AddComponent<SpriteRenderer>();
		grass.AddComponent<Scaler>();
		Make("Start", -8, 0.45f).tag = "Start";
		Box(Make("Ground", 0, -0.5f), 40, 1);
		foreach (var x in new[] { -10f, 10f })
		{
			var wall = Make("Wall", x, 5);
			Box(wall, 1, 12).tag = "GameController";
			wall.AddComponent<Repositioner>();
		}
		Make("InitHero").AddComponent<InitHero>();
	}

	static void MenuLevels()
	{
		Make("MusicManager").AddComponent<MusicManager>();
		foreach (var star in new[] { "Star1", "Star2", "Star3" }) Make(star).AddComponent<UISprite>();
		foreach (var grade in new[] { "A", "B", "C" }) Label(grade, null, grade);
		var label = Label("ScoreLabel", null);
		Make("ScoreManager").AddComponent<ScoreManager>().Score = label.GetComponent<UILabel>();
		Button(Make("btn_Next"), "NextLvl");
		Button(Make("btn_Retry"), "RetryLvl");
		Button(Make("btn_Menu"), "ToMenu");
	}

	public static GameObject Make(string name, float x = 0, float y = 0, GameObject parent = null)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	public static GameObject Box(GameObject go, float width = 1, float height = 1, bool trigger = false)
	{
		var box = go.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, height);
		box.isTrigger = trigger;
		return go;
	}

	public static GameObject Sprite(GameObject go)
	{
		go.AddComponent<SpriteRenderer>();
		return go;
	}

	public static GameObject Label(string name, GameObject parent, string text = "")
	{
		var go = Make(name, 0, 0, parent);
		go.AddComponent<UILabel>().text = text;
		return go;
	}

	/// <summary>An NGUI button running a GoToLevel method, wired as in the inspector.</summary>
	public static void Button(GameObject go, string method) =>
		go.AddComponent<UIButton>().onClick.Add(new EventDelegate(go.AddComponent<GoToLevel>(), method));

	public static void Trap<T>(string name, float x, float y) where T : MonoBehaviour, new() =>
		Box(Sprite(Make(name, x, y)), 1, 1, true).AddComponent<T>();

	public static void Portal(string name, string to, float x, float y)
	{
		var port = Box(Sprite(Make(name, x, y)), 0.2f, 1, true).AddComponent<Port>();
		port.Name = name;
		port.PortalTo = to;
		port.Active = true;
	}
}
