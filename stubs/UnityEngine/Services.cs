// Stand-in for Unity's renderers, placeholder animation clips, Application, PlayerPrefs (kept in
// PlayerPrefs.txt), Resources, SceneManager and WWW (a real HTTP POST).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Web;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public sealed class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
	}

	public sealed class Sprite : Object
	{
	}

	/// <summary>A placeholder clip: after its length, each event name is sent to the object.</summary>
	public sealed class AnimationClip : Object
	{
		public float length;
		public string[] events = new string[0];
	}

	public sealed class Animation : Behaviour
	{
		public AnimationClip clip;
		public bool playAutomatically = true;
		Coroutine playing;

		public bool Play()
		{
			if (clip == null) return false;
			Stop();
			playing = Engine.StartCoroutine(this, Run());
			return true;
		}

		public void Stop()
		{
			if (playing != null) Engine.Stop(playing);
			playing = null;
		}

		IEnumerator Run()
		{
			yield return new WaitForSeconds(clip.length);
			foreach (var e in clip.events) gameObject.SendMessage(e);
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get { return Engine.sceneName; } }

		public static string persistentDataPath
		{
			get
			{
				var path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(path)) path = Path.Combine(Directory.GetCurrentDirectory(), "persistent");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		public static string dataPath { get { return Directory.GetCurrentDirectory(); } }

		/// <summary>
		/// Prints the address instead of opening it.
		/// </summary>
		public static void OpenURL(string url)
		{
			Engine.Print("open: " + url);
		}

		public static void LoadLevel(string name)
		{
			SceneManagement.SceneManager.LoadScene(name);
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Every get reads this file and every set rewrites it at once, unlike Unity, which keeps
		/// values in memory until Save or quit.
		/// </summary>
		static string File
		{
			get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); }
		}

		static Dictionary<string, string> Read()
		{
			var all = new Dictionary<string, string>();
			if (!System.IO.File.Exists(File)) return all;
			foreach (var line in System.IO.File.ReadAllLines(File))
			{
				int at = line.IndexOf('=');
				if (at > 0) all[line.Substring(0, at)] = line.Substring(at + 1);
			}
			return all;
		}

		static void Write(string key, string value)
		{
			var all = Read();
			all[key] = value;
			System.IO.File.WriteAllLines(File, all.Select(p => p.Key + "=" + p.Value));
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			string value;
			int number;
			return Read().TryGetValue(key, out value) && int.TryParse(value, out number) ? number : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Write(key, value.ToString());
		}

		public static string GetString(string key, string defaultValue = "")
		{
			string value;
			return Read().TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			Write(key, value);
		}
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		/// <summary>Host: registers an asset; a GameObject leaves the scene and becomes a prefab.</summary>
		public static void Register(string path, Object asset)
		{
			var g = asset as GameObject;
			if (g != null) Engine.Unregister(g);
			assets[path] = asset;
		}

		/// <summary>
		/// Returns the registered object itself, with no search of a Resources folder.
		/// </summary>
		public static Object Load(string path)
		{
			Object asset;
			return assets.TryGetValue(path, out asset) ? asset : null;
		}
	}

	public class WWWForm
	{
		internal readonly List<string> fields = new List<string>();

		public void AddField(string fieldName, string value, Encoding e)
		{
			fields.Add(HttpUtility.UrlEncode(fieldName, e) + "=" + HttpUtility.UrlEncode(value, e));
		}

		public void AddField(string fieldName, int i)
		{
			AddField(fieldName, i.ToString(), Encoding.UTF8);
		}
	}

	public class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task request;

		public WWW(string url, WWWForm form)
		{
			var body = string.Join("&", form.fields);
			Engine.Print("post: " + url + " " + body);
			request = Send(url, body);
		}

		static async Task Send(string url, string body)
		{
			try
			{
				var content = new StringContent(body, Encoding.UTF8, "application/x-www-form-urlencoded");
				using (var answer = await client.PostAsync(url, content)) await answer.Content.ReadAsStringAsync();
			}
			catch (Exception)
			{
				// A request that finds no server just fails, as on a phone without network.
			}
		}

		/// <summary>
		/// This is internal here and the response is thrown away, so unlike Unity there is no text
		/// or error to read.
		/// </summary>
		internal bool isDone { get { return request.IsCompleted; } }

		public static string EscapeURL(string s)
		{
			return HttpUtility.UrlEncode(s, Encoding.UTF8);
		}

		public void Dispose()
		{
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName)
		{
			Engine.RequestScene(sceneName);
		}
	}
}
