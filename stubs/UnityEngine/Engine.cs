// Stand-in for Unity's player loop: scenes, the frame loop with Awake/Start/Update, messages,
// coroutines, Destroy and mouse events. The host program drives it through Boot and Step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public sealed class Coroutine
	{
		internal bool done;
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Engine
	{
		public const float FrameTime = 1f / 60;
		public static TextWriter Out = Console.Out;
		public static Func<string, Action> SceneBuilder = s => null;

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly HashSet<GameObject> scene = new HashSet<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static bool building;
		static string nextScene;
		static int frame;
		static GameObject pressed;
		internal static int levelFrames;
		internal static string sceneName = string.Empty;

		class Routine
		{
			internal Component owner;
			internal IEnumerator body;
			internal Coroutine handle = new Coroutine();
			internal object wait;
			internal int frame;
			internal float until;
		}

		public static void Print(string line)
		{
			Out.WriteLine(line);
		}

		internal static void Register(GameObject g)
		{
			objects.Add(g);
			scene.Add(g);
		}

		internal static void Unregister(GameObject g)
		{
			objects.Remove(g);
			scene.Remove(g);
			foreach (Transform child in g.transform) Unregister(child.gameObject);
		}

		internal static bool InScene(GameObject g)
		{
			return scene.Contains(g);
		}

		/// <summary>Host: every object of the scene, active or not, in the order they were made.</summary>
		public static IEnumerable<GameObject> All()
		{
			return objects.ToList();
		}

		/// <summary>Host: an object's components, its Transform first.</summary>
		public static IEnumerable<Component> Components(GameObject g)
		{
			return g.components.ToList();
		}

		internal static IEnumerable<GameObject> Live()
		{
			return objects.ToList().Where(g => g.activeInHierarchy);
		}

		static IEnumerable<GameObject> Tree(GameObject g)
		{
			yield return g;
			foreach (Transform child in g.transform)
				foreach (var d in Tree(child.gameObject)) yield return d;
		}

		/// <summary>
		/// The loop itself sends only Awake, Start, Update and the mouse messages; unlike Unity, it
		/// never calls OnEnable, OnDisable, OnDestroy, FixedUpdate or LateUpdate.
		/// </summary>
		internal static void Awake(Component c)
		{
			if (building || c.awoken) return;
			c.awoken = true;
			if (c is MonoBehaviour) Call(c, "Awake");
			var anim = c as Animation;
			if (anim != null && anim.playAutomatically && anim.enabled) anim.Play();
		}

		internal static void Activated(GameObject g)
		{
			foreach (var d in Tree(g).ToList())
			{
				foreach (var c in d.components.ToList())
				{
					if (d.activeInHierarchy) Awake(c);
				}
			}
		}

		internal static void Deactivated(GameObject g)
		{
			foreach (var r in routines.ToList())
			{
				if (!r.owner.gameObject.activeInHierarchy) Stop(r);
			}
			if (pressed != null && !pressed.activeInHierarchy) pressed = null;
		}

		static MethodInfo Method(Type type, string name, int args)
		{
			string key = type.FullName + "." + name + "/" + args;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (var t = type; t != null && found == null; t = t.BaseType)
			{
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args);
			}
			methods[key] = found;
			return found;
		}

		/// <summary>Calls a message method by name, whatever its access; an IEnumerator runs as a coroutine.</summary>
		public static bool Call(Component target, string name, params object[] args)
		{
			var m = Method(target.GetType(), name, args.Length);
			if (m == null) return false;
			try
			{
				var result = m.Invoke(target, args.Length == 0 ? null : args);
				var routine = result as IEnumerator;
				if (routine != null && target is MonoBehaviour) StartCoroutine(target, routine);
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException);
			}
			return true;
		}

		static void Report(Exception e)
		{
			var site = new System.Diagnostics.StackTrace(e).GetFrames().Select(f => f.GetMethod())
				.FirstOrDefault(m => m != null && m.DeclaringType != null && m.DeclaringType.Assembly != typeof(object).Assembly);
			var where = site == null ? string.Empty : " (" + site.DeclaringType.Name + "." + site.Name + ")";
			Print("exception: " + e.GetType().Name + ": " + e.Message + where);
		}

		public static void Broadcast(string name, params object[] args)
		{
			foreach (var g in Live())
				foreach (var b in g.components.OfType<MonoBehaviour>().ToList()) Call(b, name, args);
		}

		internal static Coroutine StartCoroutine(Component owner, IEnumerator body)
		{
			var r = new Routine { owner = owner, body = body };
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				r.handle.done = true;
				return r.handle;
			}
			routines.Add(r);
			Advance(r);
			return r.handle;
		}

		internal static void Stop(Coroutine handle)
		{
			foreach (var r in routines.Where(r => r.handle == handle).ToList()) Stop(r);
		}

		static void Stop(Routine r)
		{
			r.handle.done = true;
			routines.Remove(r);
		}

		static void Advance(Routine r)
		{
			try
			{
				if (!r.body.MoveNext())
				{
					Stop(r);
					return;
				}
			}
			catch (Exception e)
			{
				Report(e);
				Stop(r);
				return;
			}
			r.wait = r.body.Current;
			r.frame = frame;
			var delay = r.wait as WaitForSeconds;
			if (delay != null) r.until = Time.timeSinceLevelLoad + delay.seconds;
		}

		static bool Ready(Routine r)
		{
			if (r.frame == frame) return false;
			if (r.wait is WaitForSeconds) return Time.timeSinceLevelLoad >= r.until - 0.0001f;
			if (r.wait is Coroutine) return ((Coroutine)r.wait).done;
			if (r.wait is WWW) return ((WWW)r.wait).isDone;
			return true;
		}

		internal static void Destroy(Object obj, float t)
		{
			if (obj == null) return;
			doomed.Add(new KeyValuePair<Object, float>(obj, Time.timeSinceLevelLoad + t));
		}

		/// <summary>
		/// A Transform is removed here like any other component, whereas Unity refuses to destroy a
		/// Transform and asks for its game object instead.
		/// </summary>
		static void Remove(Object obj)
		{
			if (obj == null) return;
			var g = obj as GameObject;
			if (g == null)
			{
				var c = (Component)obj;
				c.owner.components.Remove(c);
				c.destroyed = true;
			}
			else
			{
				foreach (var d in Tree(g).ToList())
				{
					d.destroyed = true;
					foreach (var c in d.components) c.destroyed = true;
				}
				if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
				Unregister(g);
			}
			foreach (var r in routines.Where(r => r.owner.destroyed).ToList()) Stop(r);
		}

		internal static void RequestScene(string name)
		{
			if (SceneBuilder(name) == null)
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded");
				return;
			}
			nextScene = name;
		}

		/// <summary>Loads a scene at once: the old objects go, the builder makes the new ones, then Awake.</summary>
		public static void Boot(string name)
		{
			var build = SceneBuilder(name);
			if (build == null)
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded");
				return;
			}
			foreach (var g in objects.Where(g => g.transform.parent == null).ToList()) Remove(g);
			routines.Clear();
			doomed.Clear();
			pressed = null;
			nextScene = null;
			levelFrames = 0;
			sceneName = name;
			building = true;
			try
			{
				build();
			}
			finally
			{
				building = false;
			}
			Print("scene: " + name);
			foreach (var g in objects.Where(g => g.transform.parent == null).ToList())
			{
				if (g.activeInHierarchy) Activated(g);
			}
		}

		/// <summary>Runs one frame of 1/60 s.</summary>
		public static void Step()
		{
			frame++;
			Input.BeginFrame();
			foreach (var b in Live().SelectMany(g => g.components.OfType<MonoBehaviour>().ToList()).ToList())
			{
				if (b.awoken && !b.started && b.enabled && b.gameObject.activeInHierarchy && !b.destroyed)
				{
					b.started = true;
					Call(b, "Start");
				}
			}
			MouseEvents();
			foreach (var b in Live().SelectMany(g => g.components.OfType<MonoBehaviour>().ToList()).ToList())
			{
				if (b.started && b.enabled && b.gameObject.activeInHierarchy && !b.destroyed) Call(b, "Update");
			}
			foreach (var r in routines.ToList())
			{
				if (routines.Contains(r) && Ready(r)) Advance(r);
			}
			levelFrames++;
			foreach (var d in doomed.ToList())
			{
				if (d.Value <= Time.timeSinceLevelLoad + 0.0001f)
				{
					doomed.Remove(d);
					Remove(d.Key);
				}
			}
			Input.EndFrame();
			if (nextScene != null)
			{
				var name = nextScene;
				nextScene = null;
				Boot(name);
			}
		}

		public static void Run(float seconds)
		{
			int n = (int)Math.Round(seconds / FrameTime);
			for (int i = 0; i < n; i++) Step();
		}

		static void Send(GameObject g, string message)
		{
			foreach (var b in g.components.OfType<MonoBehaviour>().ToList()) Call(b, message);
		}

		/// <summary>
		/// Unity also sends OnMouseEnter, OnMouseOver, OnMouseExit and OnMouseUpAsButton. Here a
		/// press finds its object by the point under the cursor rather than by a camera ray, and
		/// only the left button counts.
		/// </summary>
		static void MouseEvents()
		{
			if (Input.GetMouseButtonDown(0))
			{
				var cam = Camera.main;
				pressed = cam == null ? null : Physics2D.Under(cam.ScreenToWorldPoint(Input.mousePosition));
				if (pressed != null) Send(pressed, "OnMouseDown");
			}
			else if (Input.GetMouseButton(0) && pressed != null)
			{
				Send(pressed, "OnMouseDrag");
			}
			if (Input.GetMouseButtonUp(0) && pressed != null)
			{
				Send(pressed, "OnMouseUp");
				pressed = null;
			}
		}
	}
}
