using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The scripts keep static state: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Resets the stand-in, PlayerPrefs and the scripts' static fields, then registers the example's scenes.</summary>
public abstract class GameTest
{
	protected static readonly string PrefsFile = Path.Combine(Path.GetTempPath(), "game-tests-playerprefs.txt");

	/// <summary>The scripts' static fields as they stood before any test ran.</summary>
	static readonly (FieldInfo, object)[] initial = typeof(GameManager).Assembly.GetTypes()
		.Where(t => !t.IsGenericTypeDefinition)
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where(f => !f.IsLiteral && !f.IsInitOnly)
		.Select(f => (f, f.GetValue(null) is System.Array a ? a.Clone() : f.GetValue(null))).ToArray();

	protected GameTest()
	{
		Engine.Reset();
		PlayerPrefs.path = PrefsFile;
		File.Delete(PrefsFile);
		foreach (var (field, value) in initial) field.SetValue(null, value is System.Array a ? a.Clone() : value);
		Scenes.Register();
	}

	protected static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();
	protected static GameObject Hero => GameObject.FindGameObjectWithTag("Player");
	protected static bool Played(string clip) => Engine.Output.Contains("sound " + clip);

	/// <summary>Opens a level built like the example's, with only the given objects besides the hero's ground and walls.</summary>
	protected static void OpenLevel(int number, System.Action objects)
	{
		Engine.Scenes["Level"] = () =>
		{
			Scenes.LevelBase();
			objects();
		};
		Open("Level" + number);
	}

	/// <summary>Taps an NGUI button, then runs the frames of the given seconds.</summary>
	protected static void Tap(string button, float seconds)
	{
		Engine.Tap(button);
		Engine.Run(seconds);
	}

	/// <summary>Loads a scene as the first one and runs its first frame.</summary>
	protected static void Open(string scene)
	{
		Engine.LoadFirstScene(scene);
		Engine.Step();
	}
}
