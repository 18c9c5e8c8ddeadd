// Stand-in for the NGUI widgets (not NGUI): only what the game's scripts use, plus the click
// list that NGUI's inspector wires. Nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public float alpha { get => color.a; set => color.a = value; }
}

public class UILabel : UIWidget
{
	public string text = "";
	public int fontSize;
}

public class UISprite : UIWidget { }

/// <summary>A method of a behaviour, as the inspector wires it to a button.</summary>
public class EventDelegate
{
	public readonly MonoBehaviour target;
	public readonly string methodName;
	public EventDelegate(MonoBehaviour target, string methodName) { this.target = target; this.methodName = methodName; }
	public void Execute() => Engine.Call(target, methodName);
}

public class UIButton : MonoBehaviour
{
	public Color defaultColor = Color.white;
	public List<EventDelegate> onClick = new List<EventDelegate>();
}

/// <summary>On its next Update after repositionNow, lays its active children out in rows.</summary>
public class UIGrid : MonoBehaviour
{
	public float cellWidth = 200f, cellHeight = 200f;
	public int maxPerLine;
	public bool repositionNow;

	void Update()
	{
		if (!repositionNow) return;
		repositionNow = false;
		int i = 0;
		foreach (Transform child in transform)
			if (child.gameObject.activeSelf)
			{
				int col = maxPerLine > 0 ? i % maxPerLine : i, row = maxPerLine > 0 ? i / maxPerLine : 0;
				child.localPosition = new Vector3(col * cellWidth, -row * cellHeight, 0);
				i++;
			}
	}
}

/// <summary>Moves the alpha of the widget on its object to a value over a duration of game time.</summary>
public class TweenAlpha : MonoBehaviour
{
	UIWidget widget;
	float from, to, duration, elapsed;

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		var tween = go.GetComponent<TweenAlpha>() ?? go.AddComponent<TweenAlpha>();
		tween.widget = go.GetComponent<UIWidget>();
		tween.from = tween.widget.alpha;
		tween.to = alpha;
		tween.duration = duration;
		tween.elapsed = 0;
		tween.enabled = true;
		return tween;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float t = duration > 0 ? System.Math.Min(1f, elapsed / duration) : 1f;
		widget.alpha = from + (to - from) * t;
		if (t >= 1f) enabled = false;
	}
}
