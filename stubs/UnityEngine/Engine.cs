// Engine stand-in: the host side that the start and the tests drive. It runs frames (pointer, mouse messages, Start, Update, triggers, Invokes, destroys, level loads) and draws nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> toDestroy = new List<Object>();
		internal static readonly List<(MonoBehaviour target, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
		static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		internal static string pendingLevel;
		internal static float realTime;
		static bool pressPending, releasePending;
		static Collider2D pressed;

		// Scripts' exceptions seen so far (printed, and the frame goes on).
		public static int Errors { get; private set; }
		public static bool Quitting { get; internal set; }
		public static event Action<string> LevelLoaded;

		public static void Reset()
		{
			foreach (var g in objects.ToList())
				Destroyed(g);
			toDestroy.Clear();
			invokes.Clear();
			contacts.Clear();
			pendingLevel = null;
			pressPending = releasePending = false;
			pressed = null;
			Errors = 0;
			Quitting = false;
			realTime = Time.time = Time.deltaTime = 0;
			Time.timeScale = 1;
			Input.mousePosition = Vector3.zero;
			AudioListener.pause = false;
			RenderTexture.active = null;
			Application.loadedLevelName = null;
			PlayerPrefs.Clear();
		}

		public static void Run(float seconds, float dt = 0.02f)
		{
			for (int i = (int)Math.Ceiling(seconds / dt - 1e-3); i > 0; i--)
				Frame(dt);
		}

		public static void Press(Vector3 worldPoint)
		{
			MoveTo(worldPoint);
			pressPending = true;
		}

		public static void MoveTo(Vector3 worldPoint) => Input.mousePosition = Camera.WorldToScreen(worldPoint);

		public static void Release() => releasePending = true;

		public static void Frame(float dt)
		{
			realTime += dt;
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			Input.down = pressPending;
			Input.up = releasePending;
			pressPending = releasePending = false;
			var point = Camera.ScreenToWorld(Input.mousePosition);
			if (Input.down)
			{
				pressed = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider2D>())
					.Where(c => c.OverlapPoint(new Vector2(point.x, point.y)))
					.OrderByDescending(c => c.GetComponent<Renderer>()?.sortingOrder ?? 0).ThenBy(c => c.transform.position.z).ThenByDescending(c => c.id)
					.FirstOrDefault();
				if (pressed != null)
					Send(pressed.go, "OnMouseDown");
			}
			if (Input.up && pressed != null)
			{
				var c = pressed;
				pressed = null;
				Send(c.go, "OnMouseUp");
				if (c.OverlapPoint(new Vector2(point.x, point.y)))
					Send(c.go, "OnMouseUpAsButton");
			}
			foreach (var mb in Scripts())
				if (!mb.started && mb.awoken && Live(mb))
				{
					mb.started = true;
					Call(mb, "Start");
				}
			foreach (var mb in Scripts())
				if (mb.started && Live(mb))
					Call(mb, "Update");
			// Triggers are checked after every Update in this stub, while Unity sends its physics
			// messages in the fixed step before Update.
			Triggers();
			// A small tolerance keeps the sum of frame times from holding an Invoke back a frame.
			var due = invokes.Where(i => i.due <= Time.time + 1e-4f).OrderBy(i => i.due).ToList();
			invokes.RemoveAll(due.Contains);
			foreach (var i in due)
				if (!i.target.destroyed)
					Call(i.target, i.method);
			EndOfFrame();
		}

		static IEnumerable<MonoBehaviour> Scripts() => objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

		static bool Live(MonoBehaviour mb) => !mb.destroyed && mb.enabled && mb.go.activeInHierarchy;

		// Every two enabled colliders on active objects that overlap exchange Enter the first frame, Stay after, and Exit when they part.
		static void Triggers()
		{
			// Any two enabled, overlapping colliders take part in this stub; Unity needs one of
			// them marked as a trigger and one to carry a Rigidbody2D.
			var colliders = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
					if (colliders[i].Overlaps(colliders[j]))
						now.Add(colliders[i].id < colliders[j].id ? (colliders[i], colliders[j]) : (colliders[j], colliders[i]));
			foreach (var (a, b) in now)
			{
				string message = contacts.Contains((a, b)) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
				Send(a.go, message, b);
				Send(b.go, message, a);
			}
			foreach (var (a, b) in contacts.Where(p => !now.Contains(p)))
			{
				Send(a.go, "OnTriggerExit2D", b);
				Send(b.go, "OnTriggerExit2D", a);
			}
			contacts = now;
		}

		static void EndOfFrame()
		{
			while (toDestroy.Count > 0)
			{
				var obj = toDestroy[0];
				toDestroy.RemoveAt(0);
				if (obj is GameObject g)
				{
					g.transform.SetParentKeepLocal(null);
					Destroyed(g);
				}
				else if (obj is Component c)
				{
					c.destroyed = true;
					c.go.components.Remove(c);
				}
				else if (obj is not null)
					obj.destroyed = true;
			}
			if (pendingLevel == null)
				return;
			string level = pendingLevel;
			pendingLevel = null;
			foreach (var g in objects.Where(g => g.transform.parent == null && !g.keep).ToList())
				Destroyed(g);
			// No scene content is built in this stub: the level's objects are left to LevelLoaded
			// handlers, while Unity loads them itself.
			Application.loadedLevelName = level;
			Console.WriteLine("Level loaded: " + level);
			LevelLoaded?.Invoke(level);
		}

		// Marks an object, its components and its children destroyed, and forgets them.
		static void Destroyed(GameObject g)
		{
			foreach (var child in g.transform.children.ToList())
				Destroyed(child.go);
			// No OnDestroy message is sent in this stub, unlike Unity.
			g.destroyed = true;
			foreach (var c in g.components)
				c.destroyed = true;
			objects.Remove(g);
		}

		internal static GameObject Root(Object o)
		{
			var t = o is GameObject g ? g.transform : ((Component)o).transform;
			while (t.parent != null)
				t = t.parent;
			return t.go;
		}

		// Runs Awake on the scripts of an object that has become active, and on its children's.
		internal static void Activate(GameObject g)
		{
			if (!g.activeInHierarchy)
				return;
			// Only Awake runs here in this stub; Unity also sends OnEnable when an object becomes
			// active.
			foreach (var mb in g.components.OfType<MonoBehaviour>().ToList())
				if (!mb.awoken)
					Awake(mb);
			foreach (var child in g.transform.children.ToList())
				Activate(child.go);
		}

		internal static void Awake(MonoBehaviour mb)
		{
			mb.awoken = true;
			Call(mb, "Awake");
		}

		// Sends a message to every script on the object, enabled or not; returns how many had the method.
		internal static int Send(GameObject g, string method, params object[] args)
		{
			if (g.destroyed)
				return 0;
			int count = 0;
			foreach (var mb in g.components.OfType<MonoBehaviour>().ToList())
				if (Find(mb.GetType(), method, args.Length) != null)
				{
					count++;
					Call(mb, method, args);
				}
			return count;
		}

		internal static void Call(MonoBehaviour mb, string method, params object[] args)
		{
			var m = Find(mb.GetType(), method, args.Length);
			if (m == null)
			{
				if (method != "Awake" && method != "Start" && method != "Update")
					Report($"{mb.GetType().Name} has no method {method}");
				return;
			}
			try
			{
				m.Invoke(mb, args);
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException.ToString());
			}
		}

		internal static void Report(string error)
		{
			Errors++;
			Console.WriteLine("Error: " + error);
		}

		static MethodInfo Find(Type type, string name, int argumentCount)
		{
			if (methods.TryGetValue((type, name, argumentCount), out var found))
				return found;
			for (var t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == argumentCount);
			return methods[(type, name, argumentCount)] = found;
		}

		// Instantiate: copies the object with its children and components, pointing references into the copy at the copies.
		internal static Object Copy(Object original, (Vector3 position, Quaternion rotation)? place)
		{
			var map = new Dictionary<Object, Object>();
			var root = CopyTree(original is GameObject g ? g : ((Component)original).go, null, map);
			root.name += "(Clone)";
			if (place != null)
			{
				root.transform.localPosition = place.Value.position;
				root.transform.localRotation = place.Value.rotation;
			}
			foreach (var mb in map.Values.OfType<MonoBehaviour>())
				for (var t = mb.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						var value = f.GetValue(mb);
						// Only fields holding a Unity object, or an array of them, are pointed
						// into the copy in this stub; Unity also remaps references held in lists
						// and in nested serializable classes.
						if (value is Object o && map.TryGetValue(o, out var copy))
							f.SetValue(mb, copy);
						else if (value is Object[] array)
						{
							var remapped = (Object[])array.Clone();
							for (int i = 0; i < remapped.Length; i++)
								if (remapped[i] is Object e && map.TryGetValue(e, out var c))
									remapped[i] = c;
							f.SetValue(mb, remapped);
						}
					}
			Activate(root);
			return map[original];
		}

		static GameObject CopyTree(GameObject g, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(g.name) { tag = g.tag, activeSelf = g.activeSelf };
			copy.transform.SetParentKeepLocal(parent);
			copy.transform.localPosition = g.transform.localPosition;
			copy.transform.localRotation = g.transform.localRotation;
			copy.transform.localScale = g.transform.localScale;
			map[g] = copy;
			map[g.transform] = copy.transform;
			foreach (var c in g.components.Where(c => !(c is Transform)))
			{
				var k = (Component)c.ShallowCopy();
				k.go = copy;
				if (k is MonoBehaviour mb)
					mb.awoken = mb.started = false;
				if (k is Animator a)
					a.CopyParameters();
				copy.components.Add(k);
				map[c] = k;
			}
			foreach (var child in g.transform.children.ToList())
				CopyTree(child.go, copy.transform, map);
			return copy;
		}
	}
}
