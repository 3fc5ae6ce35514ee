// Stand-in for the Unity engine: the frame loop, coroutines, messages, Instantiate, scene loading and the host calls the player makes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		internal static readonly HashSet<string> keysDown = new HashSet<string>(), keysPressed = new HashSet<string>();
		internal static double time;
		internal static long frame;
		internal static string levelName = "", pendingLevel;
		public static bool quit, loaded;
		public static readonly List<string> errors = new List<string>();

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }
		public static void PressKey(string key) { keysPressed.Add(key); }

		public static GameObject NewPrefab(string name)
		{
			GameObject g = new GameObject(name);
			g.prefabRoot = true;
			return g;
		}

		public static void Reset()
		{
			foreach (GameObject g in objects.ToArray()) DestroyNow(g);
			objects.Clear(); components.Clear(); coroutines.Clear(); destroyQueue.Clear();
			keysDown.Clear(); keysPressed.Clear(); errors.Clear();
			LeanTween.tweens.Clear();
			iTween.shakes.Clear();
			PhysicsWorld.touching.Clear();
			time = 0; frame = 0; quit = false; loaded = false; levelName = ""; pendingLevel = null;
			PlayerPrefs.values = null;
			Screen.width = 480; Screen.height = 854;
			RenderTexture.active = null;
		}

		public static void LoadLevelNow(string name)
		{
			pendingLevel = null;
			foreach (GameObject g in objects.ToArray())
				if (g.transform.parent == null && !g.dontDestroy && !g.prefabRoot) DestroyNow(g);
			Action build;
			if (!scenes.TryGetValue(name, out build)) { LogError("Level '" + name + "' couldn't be loaded"); return; }
			levelName = name;
			loaded = true;
			build();
		}

		public static void RunSeconds(float seconds)
		{
			for (int i = (int)Math.Round(seconds * 60); i > 0 && !quit; i--) RunFrame();
		}

		public static void RunFrame()
		{
			frame++;
			time += Time.deltaTime;
			loaded = false;
			keysDown.Clear();
			keysDown.UnionWith(keysPressed);
			keysPressed.Clear();

			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour m && Runs(m)) live.Add(m);
			foreach (MonoBehaviour m in live)
				if (!m.started && Runs(m)) { m.started = true; Call(m, "Start", null); }
			// This loop calls only Start and Update, whereas Unity also sends LateUpdate to live
			// behaviours each frame.
			foreach (MonoBehaviour m in live)
				if (Runs(m)) Call(m, "Update", null);

			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done || c.steppedFrame == frame) continue;
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { c.done = true; continue; }
				object w = c.wait;
				bool ready = w is WaitForSeconds ? time >= c.resumeAt - 1e-9 : w is Coroutine sub ? sub.done : w is WWW www ? www.isDone : true;
				if (ready) Step(c);
			}
			coroutines.RemoveAll(c => c.done);

			LeanTween.Step(Time.deltaTime);
			iTween.Step(Time.deltaTime);
			PhysicsWorld.Step(Time.deltaTime);

			foreach (Object o in destroyQueue.ToArray()) DestroyNow(o);
			destroyQueue.Clear();
			if (pendingLevel != null) LoadLevelNow(pendingLevel);
		}

		static bool Runs(MonoBehaviour m)
		{
			return !m.destroyed && m.enabled && m.gameObject.activeInHierarchy && !m.gameObject.isPrefab;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { routine = routine, owner = owner };
			if (!owner.gameObject.activeInHierarchy)
			{
				LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				c.done = true;
				return c;
			}
			coroutines.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			c.steppedFrame = frame;
			try
			{
				if (!c.routine.MoveNext()) { c.done = true; return; }
				c.wait = c.routine.Current;
				if (c.wait is WaitForSeconds ws) c.resumeAt = time + ws.seconds;
			}
			catch (Exception e) { c.done = true; LogException(e); }
		}

		internal static MethodInfo FindMethod(Type type, string name, int maxParams)
		{
			MethodInfo found;
			if (methods.TryGetValue((type, name, maxParams), out found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo mi in t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
					if (mi.Name == name && mi.GetParameters().Length <= maxParams) { found = mi; break; }
			return methods[(type, name, maxParams)] = found;
		}

		// Calls a message method on one behaviour; a method returning IEnumerator starts as a coroutine.
		internal static bool Call(MonoBehaviour m, string name, object arg)
		{
			MethodInfo mi = FindMethod(m.GetType(), name, 1);
			if (mi == null) return false;
			try
			{
				object r = mi.Invoke(m, mi.GetParameters().Length == 1 ? new object[] { arg } : null);
				if (r is IEnumerator e) StartCoroutine(m, e);
			}
			catch (TargetInvocationException e) { LogException(e.InnerException); }
			catch (Exception e) { LogException(e); }
			return true;
		}

		internal static void Send(GameObject g, string name, object arg, bool requireReceiver)
		{
			bool received = false;
			foreach (Component c in g.comps.ToArray())
				if (c is MonoBehaviour m && !m.destroyed) received |= Call(m, name, arg);
			if (!received && requireReceiver) LogError("SendMessage " + name + " has no receiver on " + g.name + "!");
		}

		internal static void Awake(Component c)
		{
			if (c.awoken) return;
			c.awoken = true;
			if (c is MonoBehaviour m) Call(m, "Awake", null);
		}

		internal static void AwakeAll(GameObject g)
		{
			if (!g.activeInHierarchy || g.isPrefab) return;
			foreach (GameObject h in Hierarchy(g))
				if (h.activeInHierarchy)
					foreach (Component c in h.comps.ToArray()) Awake(c);
		}

		internal static List<GameObject> Hierarchy(GameObject g)
		{
			List<GameObject> all = new List<GameObject> { g };
			for (int i = 0; i < all.Count; i++)
				foreach (Transform t in all[i].transform.children) all.Add(t.gameObject);
			return all;
		}

		/// <summary>
		/// This only marks and unlinks objects and sends no OnDisable or OnDestroy message, whereas
		/// Unity sends OnDestroy to the scripts of a destroyed object.
		/// </summary>
		internal static void DestroyNow(Object o)
		{
			if (o == null) return;
			if (o is GameObject g)
			{
				foreach (GameObject h in Hierarchy(g))
				{
					h.destroyed = true;
					foreach (Component c in h.comps) c.destroyed = true;
				}
				components.RemoveAll(c => c.destroyed);
				objects.RemoveAll(h => h.destroyed);
				if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
			}
			else if (o is Component c)
			{
				c.destroyed = true;
				c.go.comps.Remove(c);
				components.Remove(c);
			}
			else o.destroyed = true;
		}

		// Instantiate: a deep copy of the hierarchy; fields that pointed inside the original point at the copies.
		internal static GameObject Clone(GameObject original)
		{
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			List<Component> made = new List<Component>();
			GameObject copy = CloneTree(original, null, map, made);
			copy.name = original.name + "(Clone)";
			for (int i = 0; i < made.Count; i += 2)
			{
				Component src = made[i], c = made[i + 1];
				if (c is Transform t0)
				{
					Transform s0 = (Transform)src;
					t0.localPosition = s0.localPosition; t0.localScale = s0.localScale; t0.localEulerAngles = s0.localEulerAngles;
					continue;
				}
				// This copies every instance field, including private and unserialized ones, and
				// leaves List fields shared with the original; Unity's Instantiate copies only
				// serialized fields and gives the copy its own lists.
				for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
						f.SetValue(c, Remap(f.GetValue(src), map));
			}
			AwakeAll(copy);
			return copy;
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<object, object> map, List<Component> made)
		{
			GameObject g = new GameObject(src.name) { active = src.active, tag = src.tag };
			map[src] = g;
			map[src.transform] = g.transform;
			if (parent != null) g.transform.SetParentQuiet(parent);
			foreach (Component c in src.comps)
			{
				Component n = c is Transform ? g.transform : (Component)Activator.CreateInstance(c.GetType());
				if (!(c is Transform)) { n.go = g; g.comps.Add(n); components.Add(n); }
				map[c] = n;
				made.Add(c);
				made.Add(n);
			}
			foreach (Transform t in src.transform.children.ToArray()) CloneTree(t.gameObject, g.transform, map, made);
			return g;
		}

		static object Remap(object value, Dictionary<object, object> map)
		{
			object mapped;
			if (value is Object && map.TryGetValue(value, out mapped)) return mapped;
			if (value is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
			{
				Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
				return copy;
			}
			return value;
		}

		internal static void LogException(Exception e)
		{
			string[] stack = (e.StackTrace ?? "").Split('\n');
			LogError(e.GetType().Name + ": " + e.Message + "\n" + string.Join("\n", stack, 0, Math.Min(3, stack.Length)));
		}

		internal static void LogError(string message)
		{
			errors.Add(message);
			Console.Error.WriteLine("Error: " + message);
		}
	}
}
