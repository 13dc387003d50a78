// Stand-in for the Unity engine's player loop: the host that example/ and tests drive, stepping frames, sending messages and loading scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>
		/// Each frame advances game time by exactly this amount, unlike Unity, where the frame time
		/// follows real elapsed time.
		/// </summary>
		public static float FrameTime = 1f / 30f;
		public static Action<string> Log = delegate { };
		public static bool QuitRequested;
		public static string LastOpenedUrl;

		static string prefsFolder;
		public static string PrefsFolder
		{
			get { return prefsFolder ?? Environment.GetEnvironmentVariable("PLAYERPREFS_DIR") ?? Path.Combine(Environment.CurrentDirectory, ".playerprefs"); }
			set { prefsFolder = value; }
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
		static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<int, string> sceneNames = new Dictionary<int, string>();
		static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
		static readonly Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();
		static readonly List<MonoBehaviour> held = new List<MonoBehaviour>();
		static int holdDepth;

		public static void RegisterScene(int index, string name, Action build)
		{
			sceneNames[index] = name;
			builders[index] = build;
		}

		public static void Reset()
		{
			foreach (GameObject g in objects)
			{
				g.destroyed = true;
				foreach (Component c in g.components)
					c.destroyed = true;
			}
			objects.Clear();
			coroutines.Clear();
			invokes.Clear();
			loads.Clear();
			doomed.Clear();
			held.Clear();
			holdDepth = 0;
			Time.Reset();
			Input.Reset();
			Physics2D.Reset();
			PlayerPrefs.Forget();
			Resources.Forget();
			AndroidJavaClass.Reset();
			Application.loadedLevel = -1;
			QuitRequested = false;
			LastOpenedUrl = null;
		}

		public static void Step(int frames = 1)
		{
			for (int i = 0; i < frames; i++)
				Frame();
		}

		public static void Run(float seconds)
		{
			Step((int)Math.Ceiling(seconds / FrameTime - 1e-4));
		}

		public static void LoadScene(int index)
		{
			SceneName(index);
			Load(index, false);
			FlushDestroys();
		}

		public static void Press(KeyCode key) { Input.pressing.Add(key); }

		public static void Release(KeyCode key) { Input.releasing.Add(key); }

		public static void Key(KeyCode key)
		{
			Press(key);
			Step();
			Release(key);
			Step();
		}

		/// <summary>
		/// No camera or raycast is used, unlike Unity's mouse events: any live object with an
		/// enabled Collider2D gets all three messages in one call, even if something covers it.
		/// </summary>
		public static void Tap(GameObject go)
		{
			Collider2D collider = Live(go) ? go.GetComponent<Collider2D>() : null;
			if (collider == null || !collider.enabled)
				return;
			foreach (string message in new[] { "OnMouseDown", "OnMouseUp", "OnMouseUpAsButton" })
				Send(go, message, null);
		}

		public static void SendApplicationPause(bool paused) { SendAll("OnApplicationPause", paused); }

		public static void SendApplicationFocus(bool focused) { SendAll("OnApplicationFocus", focused); }

		public static void Quit()
		{
			SendAll("OnApplicationQuit", null);
			PlayerPrefs.Save();
		}

		public static GameObject CreatePrefab(string name)
		{
			GameObject go = new GameObject(name);
			MakeAsset(go);
			return go;
		}

		public static GameObject[] AllObjects() { return objects.ToArray(); }

		static void Frame()
		{
			Time.Advance(FrameTime);
			Input.NextFrame();
			List<MonoBehaviour> all = Behaviours();
			foreach (MonoBehaviour b in all)
			{
				if (b.onEnabled && !b.started)
				{
					b.started = true;
					IEnumerator routine = Call(b, "Start", null) as IEnumerator;
					if (routine != null)
						b.StartCoroutine(routine);
				}
			}
			while (Time.FixedStep())
			{
				foreach (MonoBehaviour b in Behaviours())
					if (b.onEnabled && b.started)
						Call(b, "FixedUpdate", null);
				Physics2D.Step(Time.fixedDeltaTime);
			}
			Time.inFixed = false;
			CallAll(all, "Update");
			foreach (Invocation inv in invokes.ToArray())
			{
				while (invokes.Contains(inv) && Time.time >= inv.due)
				{
					if (inv.owner == null || inv.rate <= 0f)
						invokes.Remove(inv);
					else
						inv.due += inv.rate;
					if (inv.owner != null)
						Call(inv.owner, inv.name, null);
				}
			}
			RunCoroutines(false);
			CallAll(all, "LateUpdate");
			RunCoroutines(true);
			FlushDestroys();
			foreach (AsyncOperation op in loads.ToArray())
			{
				if (op.allowSceneActivation && Time.frameCount > op.frame)
				{
					loads.Remove(op);
					Load(op.scene, op.additive);
					op.isDone = true;
				}
			}
			FlushDestroys();
		}

		static void CallAll(List<MonoBehaviour> all, string message)
		{
			foreach (MonoBehaviour b in all)
				if (b.onEnabled && b.started)
					Call(b, message, null);
		}

		static void SendAll(string message, object arg)
		{
			foreach (MonoBehaviour b in Behaviours())
				Call(b, message, arg);
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject g in objects)
				if (g.activeInHierarchy)
					foreach (Component c in g.components)
						if (c is MonoBehaviour)
							list.Add((MonoBehaviour)c);
			return list;
		}

		internal static bool Live(GameObject go)
		{
			return go.scene && !go.destroyed && go.activeInHierarchy;
		}

		// Sends a message to every script on the object, enabled or not, as SendMessage and the physics and mouse events do.
		internal static void Send(GameObject go, string message, object arg)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour && !c.destroyed)
					Call((MonoBehaviour)c, message, arg);
		}

		internal static MethodInfo Method(Type type, string name)
		{
			Tuple<Type, string> key = Tuple.Create(type, name);
			MethodInfo found;
			if (methods.TryGetValue(key, out found))
				return found;
			for (Type t = type; found == null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1)
					{
						found = m;
						break;
					}
			methods[key] = found;
			return found;
		}

		/// <summary>
		/// Exceptions from a script's message escape unwrapped through Step and end the frame,
		/// unlike Unity, which logs the exception and goes on to the next script.
		/// </summary>
		internal static object Call(MonoBehaviour b, string name, object arg)
		{
			MethodInfo m = Method(b.GetType(), name);
			if (m == null)
				return null;
			return m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { arg }, null);
		}

		// Awake once the script's object is active in the scene, then OnEnable or OnDisable as its state calls for.
		internal static void Sync(MonoBehaviour b)
		{
			if (b.held || b.destroyed)
				return;
			if (!b.awoken && Live(b.gameObject))
			{
				b.awoken = true;
				Call(b, "Awake", null);
			}
			bool on = b.awoken && b.enabled && !b.destroyed && Live(b.gameObject);
			if (on && !b.onEnabled)
			{
				b.onEnabled = true;
				Call(b, "OnEnable", null);
			}
			else if (!on && b.onEnabled)
			{
				b.onEnabled = false;
				Call(b, "OnDisable", null);
			}
		}

		internal static void Changed(GameObject go)
		{
			foreach (GameObject g in Subtree(go))
			{
				foreach (Component c in g.components.ToArray())
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b == null)
						continue;
					Sync(b);
					if (!Live(g))
						b.StopAllCoroutines();
				}
			}
		}

		// The object and everything under it, depth first.
		internal static List<GameObject> Subtree(GameObject go)
		{
			List<GameObject> list = new List<GameObject>();
			AddTree(go, list);
			return list;
		}

		static void AddTree(GameObject go, List<GameObject> list)
		{
			list.Add(go);
			foreach (Transform child in go.transform.children)
				AddTree(child.gameObject, list);
		}

		internal static Component Attach(GameObject go, Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = go;
			go.components.Add(c);
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null && holdDepth > 0)
			{
				b.held = true;
				held.Add(b);
			}
			else if (b != null)
				Sync(b);
			return c;
		}

		// Scripts created while a scene builds or an object is copied wake up only when that is finished.
		internal static void Hold() { holdDepth++; }

		internal static void Release()
		{
			if (--holdDepth > 0)
				return;
			List<MonoBehaviour> list = new List<MonoBehaviour>(held);
			held.Clear();
			foreach (MonoBehaviour b in list)
				b.held = false;
			foreach (MonoBehaviour b in list)
				Sync(b);
		}

		internal static void MakeAsset(GameObject go)
		{
			foreach (GameObject g in Subtree(go))
			{
				g.scene = false;
				objects.Remove(g);
			}
		}

		internal static void QueueDestroy(Object obj, float time)
		{
			doomed.Add(new KeyValuePair<Object, float>(obj, time));
		}

		static void FlushDestroys()
		{
			for (int i = 0; i < doomed.Count; i++)
			{
				if (doomed[i].Value > Time.time)
					continue;
				Object obj = doomed[i].Key;
				doomed.RemoveAt(i);
				i = -1;
				DestroyNow(obj);
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj == null)
				return;
			GameObject go = obj as GameObject;
			Component comp = obj as Component;
			if (go != null)
			{
				List<GameObject> all = Subtree(go);
				List<MonoBehaviour> scripts = new List<MonoBehaviour>();
				foreach (GameObject g in all)
					foreach (Component c in g.components)
						if (c is MonoBehaviour)
							scripts.Add((MonoBehaviour)c);
				foreach (MonoBehaviour b in scripts)
					Unhook(b, false);
				foreach (MonoBehaviour b in scripts)
					Unhook(b, true);
				foreach (GameObject g in all)
				{
					g.destroyed = true;
					foreach (Component c in g.components)
						c.destroyed = true;
					objects.Remove(g);
				}
				if (go.transform.parent != null)
					go.transform.parent.children.Remove(go.transform);
			}
			else if (comp != null && !(comp is Transform))
			{
				MonoBehaviour b = comp as MonoBehaviour;
				if (b != null)
				{
					Unhook(b, false);
					Unhook(b, true);
				}
				comp.destroyed = true;
				comp.gameObject.components.Remove(comp);
			}
			else if (comp == null)
				obj.destroyed = true;
		}

		static void Unhook(MonoBehaviour b, bool destroy)
		{
			if (!destroy && b.onEnabled)
			{
				b.onEnabled = false;
				Call(b, "OnDisable", null);
			}
			if (destroy && b.awoken)
			{
				b.awoken = false;
				Call(b, "OnDestroy", null);
			}
		}

		internal static string SceneName(int index)
		{
			string name;
			if (!sceneNames.TryGetValue(index, out name))
				throw new ArgumentException("Scene " + index + " is not in the build settings");
			return name;
		}

		internal static int SceneIndex(string name)
		{
			foreach (KeyValuePair<int, string> scene in sceneNames)
				if (scene.Value == name)
					return scene.Key;
			throw new ArgumentException("Scene '" + name + "' is not in the build settings");
		}

		static void Load(int index, bool additive)
		{
			if (!additive)
			{
				foreach (GameObject g in objects.ToArray())
					if (g.transform.parent == null && !g.keep)
						DestroyNow(g);
				Application.loadedLevel = index;
			}
			Hold();
			try
			{
				builders[index]();
			}
			finally
			{
				Release();
			}
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (!c.done && (c.owner == null || !Live(c.owner.gameObject)))
					c.done = true;
				if (!c.done && c.Ready(endOfFrame))
					c.Advance();
			}
			coroutines.RemoveAll(c => c.done);
		}
	}

	internal sealed class Invocation
	{
		public MonoBehaviour owner;
		public string name;
		public float due;
		public float rate;
	}
}
