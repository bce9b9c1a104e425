// Stand-in for Unity's colliders, point and ray queries, the orthographic camera and input.
// A collider is a box centred on its object, 1 x 1 world unit unless the host sizes it.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
		public Vector2 size = Vector2.one;

		/// <summary>
		/// The box ignores the object's rotation and scale, which Unity's colliders take into
		/// account.
		/// </summary>
		internal bool Holds(Vector3 p)
		{
			return Physics.Box(transform, size, p);
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public Vector2 size = Vector2.one;
	}

	public struct LayerMask
	{
		int mask;

		public static implicit operator int(LayerMask m)
		{
			return m.mask;
		}

		public static implicit operator LayerMask(int m)
		{
			return new LayerMask { mask = m };
		}
	}

	public struct RaycastHit2D
	{
		public Transform transform;

		public static implicit operator bool(RaycastHit2D hit)
		{
			return hit.transform != null;
		}
	}

	public struct Ray
	{
		internal Vector3 origin;
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public static class Physics2D
	{
		static IEnumerable<Collider2D> Live()
		{
			return Engine.Live().SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled);
		}

		public static Collider2D OverlapPoint(Vector2 point)
		{
			return Live().Where(c => c.Holds(point)).OrderBy(c => c.transform.position.z).FirstOrDefault();
		}

		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			Collider2D best = null;
			float bestDistance = float.MaxValue;
			foreach (var c in Live().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0))
			{
				float d = Distance(c, origin, direction);
				if (d == float.MaxValue || d > distance || d > bestDistance) continue;
				if (best == null || d < bestDistance || c.transform.position.z < best.transform.position.z)
				{
					best = c;
					bestDistance = d;
				}
			}
			return new RaycastHit2D { transform = best == null ? null : best.transform };
		}

		static float Distance(Collider2D c, Vector2 o, Vector2 dir)
		{
			if (c.Holds(o)) return 0;
			var p = c.transform.position;
			float near = 0, far = float.MaxValue;
			float[] os = { o.x, o.y }, ds = { dir.x, dir.y }, lo = { p.x - c.size.x / 2, p.y - c.size.y / 2 }, hi = { p.x + c.size.x / 2, p.y + c.size.y / 2 };
			for (int i = 0; i < 2; i++)
			{
				if (ds[i] == 0)
				{
					if (os[i] < lo[i] || os[i] > hi[i]) return float.MaxValue;
					continue;
				}
				float t1 = (lo[i] - os[i]) / ds[i], t2 = (hi[i] - os[i]) / ds[i];
				near = System.Math.Max(near, System.Math.Min(t1, t2));
				far = System.Math.Min(far, System.Math.Max(t1, t2));
			}
			return near <= far ? near : float.MaxValue;
		}

		/// <summary>The object that a press at this world point lands on, 2D or 3D collider, nearest first.</summary>
		internal static GameObject Under(Vector3 point)
		{
			var flat = Live().Where(c => c.Holds(point)).Select(c => c.gameObject);
			var deep = Physics.Live().Where(c => Physics.Box(c.transform, c.size, point)).Select(c => c.gameObject);
			return flat.Concat(deep).OrderBy(g => g.transform.position.z).FirstOrDefault();
		}
	}

	public static class Physics
	{
		internal static IEnumerable<Collider> Live()
		{
			return Engine.Live().SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled);
		}

		internal static bool Box(Transform t, Vector2 size, Vector3 p)
		{
			var c = t.position;
			return System.Math.Abs(p.x - c.x) <= size.x / 2 && System.Math.Abs(p.y - c.y) <= size.y / 2;
		}

		static bool Holds(Collider c, Vector3 p)
		{
			return Box(c.transform, c.size, p);
		}

		/// <summary>
		/// The ray's direction is dropped. A hit is any enabled collider whose box holds the ray's
		/// start in x and y and lies at or beyond its z, nearest z first, whereas Unity casts along
		/// the ray.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			var best = Live().Where(c => Holds(c, ray.origin) && c.transform.position.z >= ray.origin.z)
				.OrderBy(c => c.transform.position.z).FirstOrDefault();
			hit = new RaycastHit { transform = best == null ? null : best.transform };
			return best != null;
		}
	}

	public sealed class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			get
			{
				return Engine.Live().Where(g => g.tag == "MainCamera")
					.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
			}
		}

		float UnitsPerPixel
		{
			get { return 2 * orthographicSize / Screen.height; }
		}

		/// <summary>
		/// The camera is always treated as orthographic and unrotated.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			var c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * UnitsPerPixel, c.y + (p.y - Screen.height / 2f) * UnitsPerPixel, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			var c = transform.position;
			return new Vector3((p.x - c.x) / UnitsPerPixel + Screen.width / 2f, (p.y - c.y) / UnitsPerPixel + Screen.height / 2f, p.z - c.z);
		}

		public Ray ScreenPointToRay(Vector3 p)
		{
			return new Ray { origin = ScreenToWorldPoint(new Vector3(p.x, p.y, 0)) };
		}
	}

	public static class Screen
	{
		/// <summary>
		/// These are fixed sizes that the host may overwrite; Unity's width and height are
		/// read-only properties that report the real screen.
		/// </summary>
		public static int width = 640;
		public static int height = 1136;
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	/// <summary>The host sets the mouse and the touches; a button change shows for one frame.</summary>
	public static class Input
	{
		static bool held, was, down, up;
		static Vector3 mouse;
		static Touch[] current = new Touch[0];

		public static Vector3 mousePosition { get { return mouse; } }
		public static Touch[] touches { get { return current.ToArray(); } }
		public static int touchCount { get { return current.Length; } }

		public static void SetMouse(Vector3 position, bool button)
		{
			mouse = position;
			held = button;
		}

		public static void SetTouches(params Touch[] all)
		{
			current = all;
		}

		internal static void BeginFrame()
		{
			down = held && !was;
			up = !held && was;
		}

		internal static void EndFrame()
		{
			was = held;
			down = up = false;
		}

		public static Touch GetTouch(int index)
		{
			return current[index];
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && down;
		}

		/// <summary>
		/// Only button 0 is tracked, so other buttons always read false here.
		/// </summary>
		public static bool GetMouseButton(int button)
		{
			return button == 0 && held;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && up;
		}
	}
}
