// Lays out a half's rooms, close-up views and item views from name lists, and fills the stage
// manager's inspector classes (Item, Near, Far ...) with those objects by field name.
//
// A list entry is "Room: names", "View < openers: names" or "ItemView: names". A name may carry:
//   -Name    the object starts inactive        Name~   its sprite starts hidden
//   Name!    its collider starts off           Name^   its colour starts transparent
//   Name*    its scale starts at zero          Name@B  it lies over B, nearer the camera
//   Name#4   Name0 ... Name3                   Name=S  its sprite is named S
//   Name( children )  children inside it (an open drawer and what lies in it)
// Every object has a sprite, a collider and a GimmicEventBase at its own point of a grid; buttons
// (names with "Btn") also pulse with ButtonTweenScale.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using static Host.Build;

namespace Host
{
	public class Layout
	{
		public readonly List<GameObject> Objects = new List<GameObject>();
		public readonly Dictionary<string, GameObject> Views = new Dictionary<string, GameObject>();
		readonly GameObject props;

		public Layout(Skeleton s, string[] rooms, string[] views, string[] items)
		{
			props = Obj("Props", null, 0, 0, null, false);
			foreach (var line in rooms)
			{
				var parts = line.Split(':');
				Fill(s.Rooms[int.Parse(parts[0].Substring(2))], parts[1]);
			}
			var openers = new List<KeyValuePair<GameObject, string>>();
			foreach (var line in views)
			{
				var parts = line.Split(':');
				var head = parts[0].Split('<');
				var view = Group(head[0].Trim(), s.Views);
				if (head.Length > 1) openers.Add(new KeyValuePair<GameObject, string>(view, head[1]));
				Fill(view, parts[1]);
			}
			foreach (var line in items)
			{
				var parts = line.Split(':');
				Fill(Group(parts[0].Trim(), s.ItemViews), parts[1]);
			}
			foreach (var o in openers)
			{
				foreach (var name in o.Value.Split(' ').Where(n => n != string.Empty))
				{
					var opener = Objects.First(g => g.name == name && !Under(g, o.Key));
					Set(opener.GetComponent<GimmicEventBase>(), "UpObj", o.Key);
				}
			}
		}

		GameObject Group(string name, GameObject parent)
		{
			var view = Obj(name, parent);
			view.AddComponent<ObjGroup>();
			Views[name] = view;
			return view;
		}

		static bool Under(GameObject g, GameObject root)
		{
			for (var t = g.transform; t != null; t = t.parent)
				if (t.gameObject == root) return true;
			return false;
		}

		static readonly Regex Entry = new Regex(@"^(-?)([\w\-]+?)(#\d+)?([~!^*]*)(@\w+)?(=[\w\-]+)?$");

		void Fill(GameObject root, string names)
		{
			var parents = new Stack<GameObject>();
			parents.Push(root);
			var slots = new Dictionary<string, Vector3>();
			GameObject last = null;
			foreach (var token in names.Replace("(", " ( ").Replace(")", " ) ").Split(' ').Where(t => t != string.Empty))
			{
				if (token == "(") { parents.Push(last); continue; }
				if (token == ")") { parents.Pop(); continue; }
				var m = Entry.Match(token);
				if (!m.Success) throw new ArgumentException("bad layout entry " + token);
				var name = m.Groups[2].Value;
				var count = m.Groups[3].Success ? int.Parse(m.Groups[3].Value.Substring(1)) : 0;
				foreach (var each in count == 0 ? new[] { name } : Enumerable.Range(0, count).Select(i => name + i))
				{
					Vector3 slot;
					if (m.Groups[5].Success)
					{
						slot = slots[m.Groups[5].Value.Substring(1)];
						slot.z -= 0.05f;
					}
					else
					{
						int k = slots.Count;
						slot = new Vector3(-2.125f + k % 6 * 0.85f, 3.4f - k / 6 * 0.85f, -0.1f);
					}
					slots[each] = slot;
					last = Make(each, parents.Peek(), root, slot, m.Groups[4].Value, m.Groups[6].Success ? m.Groups[6].Value.Substring(1) : each);
					if (m.Groups[1].Value == "-") last.SetActive(false);
				}
			}
		}

		GameObject Make(string name, GameObject parent, GameObject root, Vector3 slot, string flags, string sprite)
		{
			var g = Obj(name, parent);
			g.transform.position = root.transform.position + slot;
			var r = g.AddComponent<SpriteRenderer>();
			r.sprite = Sprite(sprite);
			r.enabled = !flags.Contains("~");
			if (flags.Contains("^")) r.color = new Color(1, 1, 1, 0);
			if (flags.Contains("*")) g.transform.localScale = new Vector3(0, 0, 1);
			var c = g.AddComponent<Collider2D>();
			c.size = new Vector2(0.8f, 0.8f);
			c.enabled = !flags.Contains("!");
			g.AddComponent<GimmicEventBase>();
			if (name.Contains("Btn")) g.AddComponent<ButtonTweenScale>();
			Objects.Add(g);
			return g;
		}

		/// <summary>The object for a field: the last one of that name laid out (a view's before a room's), else a hidden prop.</summary>
		public GameObject Find(string name)
		{
			return Objects.LastOrDefault(g => g.name == name) ?? Make(name, props, props, Vector3.zero, string.Empty, name);
		}

		/// <summary>
		/// Fills every object field of an inspector class: a field takes the object of its name
		/// (or of its alias), an array the objects numbered after it, or the names listed for it;
		/// sprites are named as listed, else after the field.
		/// </summary>
		public T Fill<T>(Dictionary<string, string> alias, Dictionary<string, string> lists) where T : new()
		{
			var holder = new T();
			foreach (var f in typeof(T).GetFields())
			{
				var type = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
				if (type != typeof(GameObject) && type != typeof(Sprite) && !typeof(Component).IsAssignableFrom(type)) continue;
				string name, list;
				if (!alias.TryGetValue(f.Name, out name)) name = f.Name;
				string[] names;
				if (lists.TryGetValue(f.Name, out list)) names = list.Split(' ');
				else if (!f.FieldType.IsArray) names = new[] { name };
				else names = Enumerable.Range(0, 12).Select(i => name + i).TakeWhile(n => Objects.Any(g => g.name == n)).ToArray();
				var values = Array.CreateInstance(type, names.Length);
				for (int i = 0; i < names.Length; i++)
				{
					object value;
					if (type == typeof(Sprite)) value = Sprite(names[i]);
					else if (type == typeof(GameObject)) value = Find(names[i]);
					else value = Engine.Components(Find(names[i])).First(type.IsInstanceOfType);
					values.SetValue(value, i);
				}
				f.SetValue(holder, f.FieldType.IsArray ? values : values.GetValue(0));
			}
			return holder;
		}
	}
}
