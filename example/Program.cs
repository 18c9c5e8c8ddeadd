using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Starts the game on the stand-in engine: loads the splash scene, then reads commands from
/// standard input, one a line: wait S, click, click X Y, tap NAME, show.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Engine.Echo = true;
		Scenes.Register();
		Engine.LoadFirstScene(Scenes.Splash);
		string line;
		while (!Engine.Quit && (line = Console.ReadLine()) != null)
		{
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			Console.WriteLine("> " + line.Trim());
			switch (words[0])
			{
				case "wait": Engine.Run(Number(words[1])); break;
				case "click" when words.Length == 3: Engine.Click(Number(words[1]), Number(words[2])); Engine.Step(); break;
				case "click": Engine.Press(KeyCode.Mouse0); Engine.Step(); break;
				case "tap": Engine.Tap(words[1]); break;
				case "show": Show(); break;
				default: Console.WriteLine("commands: wait S | click | click X Y | tap NAME | show"); break;
			}
		}
	}

	static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

	static void Show()
	{
		Console.WriteLine("scene: " + Application.loadedLevelName);
		foreach (var label in UnityEngine.Object.FindObjectsOfType<UILabel>().Where(l => l.text != "" && l.alpha > 0))
			Console.WriteLine("  " + label.name + ": " + label.text.Replace("\n", " | "));
		var hero = GameObject.FindGameObjectWithTag("Player");
		if (hero != null) Console.WriteLine("  hero at " + hero.transform.position);
	}
}
