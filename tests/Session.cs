using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>A scene as the host loads it, with a fresh persistent-data folder and its output kept.</summary>
	public class Session : IDisposable
	{
		public readonly string Dir = Path.Combine(Path.GetTempPath(), "escape-test-" + Guid.NewGuid().ToString("N"));
		readonly StringWriter output = new StringWriter();

		public Session(params string[] prefs)
		{
			Directory.CreateDirectory(Dir);
			Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", Dir);
			File.WriteAllLines(Path.Combine(Dir, "PlayerPrefs.txt"), prefs);
			Engine.Out = output;
			Host.Scenes.Register();
		}

		public Session Boot(string scene)
		{
			Engine.Boot(scene);
			return this;
		}

		/// <summary>A half's scene started and faded in, with input open.</summary>
		public static Session Start(string scene, params string[] prefs)
		{
			var s = new Session(prefs);
			s.Boot(scene).Do("wait 2.5");
			return s;
		}

		/// <summary>The half's scene started again over its save, with these items in the first free slots and these elements set.</summary>
		public void Restart(string scene, string[] items, params string[] elements)
		{
			var file = "SerializeData_" + scene.Substring(4) + ".xml";
			var path = Path.Combine(Dir, file);
			var xml = File.ReadAllText(path);
			foreach (var item in items) xml = new System.Text.RegularExpressions.Regex("<string />").Replace(xml, "<string>" + item + "</string>", 1);
			File.WriteAllText(path, xml);
			for (int i = 0; i < elements.Length; i += 2) Edit(file, elements[i], elements[i + 1]);
			Boot(scene).Do("wait 2.5");
		}

		public string Save(string name, string text = "")
		{
			var path = Path.Combine(Dir, name);
			File.WriteAllText(path, text);
			return path;
		}

		/// <summary>Sets one element of a save file, as a player could by hand.</summary>
		public void Edit(string file, string element, string value)
		{
			var path = Path.Combine(Dir, file);
			var xml = File.ReadAllText(path);
			xml = System.Text.RegularExpressions.Regex.Replace(xml, "<" + element + "( />|>[^<]*</" + element + ">)", "<" + element + ">" + value + "</" + element + ">");
			File.WriteAllText(path, xml);
		}

		public bool Exists(string name)
		{
			return File.Exists(Path.Combine(Dir, name));
		}

		/// <summary>Runs host commands and returns what they printed.</summary>
		public string Do(params string[] commands)
		{
			output.GetStringBuilder().Clear();
			foreach (var c in commands) Host.Program.Command(c);
			return output.ToString();
		}

		public string Output { get { return output.ToString(); } }

		public T Get<T>(string name) where T : Component
		{
			foreach (var g in Engine.All())
				if (g.name == name && g.GetComponent<T>() != null) return g.GetComponent<T>();
			throw new InvalidOperationException("no " + typeof(T).Name + " on " + name);
		}

		public GameObject Obj(string name)
		{
			foreach (var g in Engine.All())
				if (g.name == name) return g;
			return null;
		}

		/// <summary>A script's private field, for state that nothing shows.</summary>
		public static object Field(object target, string name)
		{
			for (var t = target.GetType(); t != null; t = t.BaseType)
			{
				var f = t.GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.DeclaredOnly);
				if (f != null) return f.GetValue(target);
			}
			throw new ArgumentException(name);
		}

		public void Dispose()
		{
			Engine.Out = Console.Out;
			Directory.Delete(Dir, true);
		}
	}
}
