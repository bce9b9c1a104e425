// The host program: boots a scene and plays a player's commands from standard input.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

namespace Host
{
	public static class Program
	{
		/// <summary>
		/// Reads and runs commands until standard input ends. The first argument names the scene to
		/// boot before any command runs; with no argument it is "Title".
		/// </summary>
		public static void Main(string[] args)
		{
			Console.OutputEncoding = Encoding.UTF8;
			Scenes.Register();
			Engine.Boot(args.Length > 0 ? args[0] : "Title");
			string line;
			while ((line = Console.ReadLine()) != null) Command(line);
		}

		/// <summary>
		/// Splits a line into words at unquoted whitespace. A double quote toggles quoting and is
		/// dropped, so `tap "Item Box" # x` gives tap and Item Box. A bare `""` gives an empty
		/// word, because the quote alone sets any. An unquoted # ends the line, and an unclosed
		/// quote runs to the end of the line.
		/// </summary>
		static List<string> Words(string line)
		{
			var words = new List<string>();
			var word = new StringBuilder();
			bool quoted = false, any = false;
			foreach (char c in line)
			{
				if (c == '"') { quoted = !quoted; any = true; continue; }
				if (c == '#' && !quoted) break;
				if (char.IsWhiteSpace(c) && !quoted)
				{
					if (any) words.Add(word.ToString());
					word.Clear();
					any = false;
					continue;
				}
				word.Append(c);
				any = true;
			}
			if (any) words.Add(word.ToString());
			return words;
		}

		/// <summary>
		/// Invariant culture makes "0.5" read as one half whatever the machine's locale. A
		/// malformed number throws FormatException.
		/// </summary>
		static float Number(string s)
		{
			return float.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Arguments are read by position after the command word, and extra words are ignored. An
		/// empty line or a comment-only line does nothing.
		/// </summary>
		public static void Command(string line)
		{
			var w = Words(line);
			if (w.Count == 0) return;
			switch (w[0])
			{
				// One Engine.Step follows the load before the next command is read.
				case "load": UnityEngine.SceneManagement.SceneManager.LoadScene(w[1]); Engine.Step(); break;
				case "wait": Engine.Run(Number(w[1])); break;
				case "tap": Tap(w[1]); break;
				case "drag": Drag(w[1], Number(w[2]), Number(w[3])); break;
				case "touch": Touch(w[1]); break;
				case "click": Click(w[1]); break;
				case "pause": Engine.Broadcast("OnApplicationPause", true); break;
				case "resume": Engine.Broadcast("OnApplicationPause", false); break;
				case "show": Show(w[1]); break;
				default: Engine.Print("error: unknown command " + w[0]); break;
			}
		}

		/// <summary>The active object of that name on the screen, one with an enabled collider first and the nearest of those, as a finger finds it.</summary>
		static GameObject Find(string name)
		{
			// A candidate must match the name exactly and be active in the hierarchy.
			var all = Engine.All().Where(o => o.name == name && o.activeInHierarchy).ToList();
			if (all.Count == 0)
			{
				Engine.Print("error: no active object " + name);
				return null;
			}
			// The bounds are inclusive, so an object exactly on a screen edge still counts. With
			// no match on screen, the error is printed and the result below is null.
			var shown = all.Where(o =>
			{
				var p = ScreenPoint(o);
				return p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height;
			}).ToList();
			if (shown.Count == 0) Engine.Print("error: " + name + " is off the screen");
			// On-screen matches with an enabled collider are ordered by world z, lowest first. If
			// none has one, the first on-screen match is used even without a collider.
			return shown.Where(Touchable).OrderBy(o => o.transform.position.z).FirstOrDefault() ?? shown.FirstOrDefault();
		}

		static bool Touchable(GameObject g)
		{
			var flat = g.GetComponent<Collider2D>();
			var deep = g.GetComponent<Collider>();
			// && binds tighter than ||, so either an enabled 2D collider or an enabled 3D collider
			// is enough.
			return flat != null && flat.enabled || deep != null && deep.enabled;
		}

		static Vector3 ScreenPoint(GameObject g)
		{
			// Every pointer position is in Camera.main's screen space.
			return Camera.main.WorldToScreenPoint(g.transform.position);
		}

		static void Tap(string name)
		{
			var g = Find(name);
			if (g == null) return;
			// Press and release happen at the same point, each followed by its own Engine.Step, so
			// they fall in different steps.
			var p = ScreenPoint(g);
			Input.SetMouse(p, true);
			Engine.Step();
			Input.SetMouse(p, false);
			Engine.Step();
		}

		static void Drag(string name, float dx, float dy)
		{
			var g = Find(name);
			if (g == null) return;
			var p = ScreenPoint(g);
			// Pixels per world unit for an orthographic camera, whose view spans 2 ×
			// orthographicSize units vertically. With height 960 and size 5 this is 96, so dx 1
			// moves 96 pixels.
			float perUnit = Screen.height / (2 * Camera.main.orthographicSize);
			Input.SetMouse(p, true);
			Engine.Step();
			// Ten held moves of a tenth each. With dx 1 at 96 px per unit they reach 9.6, 19.2 …
			// 96 pixels, and the release lands on that same end point.
			for (int i = 1; i <= 10; i++)
			{
				Input.SetMouse(new Vector3(p.x + dx * perUnit * i / 10, p.y + dy * perUnit * i / 10, p.z), true);
				Engine.Step();
			}
			Input.SetMouse(new Vector3(p.x + dx * perUnit, p.y + dy * perUnit, p.z), false);
			Engine.Step();
		}

		static void Touch(string name)
		{
			var g = Find(name);
			if (g == null) return;
			var p = ScreenPoint(g);
			// Began and Ended fall in separate steps, and SetTouches is then called with no
			// touches.
			Input.SetTouches(new UnityEngine.Touch { position = p, phase = TouchPhase.Began });
			Engine.Step();
			Input.SetTouches(new UnityEngine.Touch { position = p, phase = TouchPhase.Ended });
			Engine.Step();
			Input.SetTouches();
		}

		static void Click(string name)
		{
			// Unlike tap, this ignores screen position and depth. It takes the first active object
			// of that name that carries OnClick and calls its Click through Engine.Call.
			var button = Engine.All().Where(g => g.name == name && g.activeInHierarchy)
				.Select(g => g.GetComponent<OnClick>()).FirstOrDefault(b => b != null);
			if (button == null)
			{
				Engine.Print("error: no active button " + name);
				return;
			}
			var collider = button.GetComponent<Collider2D>();
			// A disabled Collider2D makes the click do nothing and print nothing. An object
			// without a Collider2D is clicked anyway.
			if (collider != null && !collider.enabled) return;
			Engine.Call(button, "Click");
		}

		/// <summary>
		/// Member names read by reflection from every component. Each one found as a public field
		/// or property is printed.
		/// </summary>
		static readonly string[] Shown = { "enabled", "sprite", "sprite2D", "spriteName", "text", "color" };

		static void Show(string name)
		{
			// Falls back to scanning Engine.All when GameObject.Find returns null, and the first
			// match wins.
			var g = GameObject.Find(name) ?? Engine.All().FirstOrDefault(o => o.name == name);
			if (g == null)
			{
				Engine.Print("error: no object " + name);
				return;
			}
			Engine.Print(name + ": " + (g.activeInHierarchy ? "active" : "inactive"));
			foreach (var c in Engine.Components(g))
			{
				var parts = new List<string> { c.GetType().Name };
				var t = c as Transform;
				// Transforms also print world position and local scale.
				if (t != null) parts.Add("position=" + t.position + " scale=" + t.localScale);
				foreach (var member in Shown)
				{
					// A field of that name wins over a property of the same name. A component with
					// neither skips the member.
					var f = c.GetType().GetField(member);
					var p = c.GetType().GetProperty(member);
					object value = f != null ? f.GetValue(c) : p != null ? p.GetValue(c) : null;
					if (f == null && p == null) continue;
					var o = value as UnityEngine.Object;
					// Unity objects print by name. A null value, or an object reference that
					// compares as null, prints none; anything else prints its ToString.
					parts.Add(member + "=" + (o != null ? o.name : value is UnityEngine.Object || value == null ? "none" : value));
				}
				Engine.Print("  " + string.Join(" ", parts));
			}
		}
	}
}
