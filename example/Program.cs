// Unity's part, not a game rule: starts the game, feeds the typed commands in as the player's input
// and shows the screen as text.
using System;
using System.Globalization;
using System.Text;
using AMMEvents;
using UnityEngine;

public static partial class Game {
	public static void Main() {
		Setup();
		Application.LoadLevel("MenuScene");
		Engine.Frame(); // loads the level at its end
		Engine.Frame();
		for (string line; (line = Console.ReadLine()) != null;) Console.Write(Do(line));
		Engine.Quit();
	}

	const string usage = "commands: click NAME [X Y], press NAME, release NAME, slide NAME VALUE, key Escape, "
		+ "ad banner, ad interstitial, wait SECONDS, show\n";

	/// <summary>Carries out one command; input comes in the frame that follows it.</summary>
	public static string Do(string line) {
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return "";
		GameObject target = w.Length > 1 ? GameObject.Find(w[1]) : null;
		float[] numbers = new float[w.Length];
		for (int i = 1; i < w.Length; i++) float.TryParse(w[i], NumberStyles.Float, CultureInfo.InvariantCulture, out numbers[i]);
		Action input = null;
		switch (w[0]) {
			case "show" when w.Length == 1:
				return Show();
			case "wait" when w.Length == 2 && numbers[1] > 0:
				Engine.Run(numbers[1]);
				return "";
			case "key" when w.Length == 2 && Enum.TryParse(w[1], out KeyCode key):
				Input.Press(key);
				break;
			case "ad" when w.Length == 2 && w[1] == "banner":
				AMEvents.Ad.Banner.RaiseClick();
				break;
			case "ad" when w.Length == 2 && w[1] == "interstitial":
				AMEvents.Ad.Interstitial.RaiseImpression();
				break;
			case "slide" when w.Length == 3 && target?.GetComponent<UISlider>() != null:
				input = () => target.GetComponent<UISlider>().value = numbers[2];
				break;
			case "click" or "press" or "release" when target != null && (w.Length == 2 || w.Length == 4 && w[0] == "click"):
				if (w.Length == 4) Input.mousePosition = new Vector3(numbers[2], numbers[3]);
				input = () => {
					if (w[0] != "release") Engine.SendMessage(target, "OnPress", true);
					if (w[0] != "press") Engine.SendMessage(target, "OnPress", false);
					if (w[0] == "click") Engine.SendMessage(target, "OnClick");
				};
				break;
			default:
				return w.Length > 1 && target == null && w[0] is "click" or "press" or "release" or "slide"
					? "no object named " + w[1] + " on the screen\n"
					: "cannot do \"" + line.Trim() + "\"; " + usage;
		}
		Engine.Frame(input);
		return "";
	}

	/// <summary>The level, the time scale, then each object with what it shows, indented by depth.</summary>
	static string Show() {
		StringBuilder text = new StringBuilder(F($"level {Application.loadedLevelName}, time scale {Time.timeScale}\n"));
		foreach (GameObject g in Engine.Roots) Describe(g, 0, text);
		return text.ToString();
	}

	static void Describe(GameObject g, int depth, StringBuilder text) {
		Vector3 p = g.transform.position;
		text.Append(new string(' ', depth * 2)).Append(F($"{g.name} ({p.x:0.##}, {p.y:0.##})"));
		Vector3 scale = g.transform.localScale;
		if (scale.x != 1 || scale.y != 1) text.Append(F($" scale ({scale.x:0.##}, {scale.y:0.##})"));
		if (!g.activeSelf) text.Append(" inactive");
		foreach (Component c in g.GetComponents<Component>()) {
			text.Append(c switch {
				UILabel l => " \"" + l.text + "\"" + (l.trueTypeFont == null ? "" : " font " + l.trueTypeFont.name),
				UISprite s => " sprite " + s.spriteName,
				UI2DSprite s => " sprite " + s.sprite2D?.name,
				UITexture t => " texture " + t.mainTexture?.name,
				UISlider s => F($" slider {s.value:0.##}"),
				UIProgressBar bar => F($" bar {bar.value:0.##}"),
				AudioSource a when a.isPlaying => F($" playing, volume {a.volume:0.##}"),
				Camera cam => F($" camera rect ({cam.rect.x:0.###}, {cam.rect.y:0.###}, {cam.rect.width:0.###}, {cam.rect.height:0.###}), size {cam.orthographicSize:0.###}"),
				_ => ""
			});
			if (c is UIWidget w && w.color != Color.white) text.Append(F($" colour ({w.color.r:0.##}, {w.color.g:0.##}, {w.color.b:0.##}, {w.color.a:0.##})"));
			if (c is Behaviour b && !b.enabled && !(c is MonoBehaviour) || c is UIWidget { enabled: false }) text.Append(" (" + c.GetType().Name + " off)");
		}
		text.Append('\n');
		foreach (Transform child in g.transform) Describe(child.gameObject, depth + 1, text);
	}

	static string F(FormattableString s) { return s.ToString(CultureInfo.InvariantCulture); }
}
