// Stand-in for the Unity engine: the frame loop, messages by name, scenes, prefabs and Instantiate.
// Engine is the host's side of the stand-in (example/ and tests/ register scenes and prefabs, run frames).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Routine { public MonoBehaviour owner; public IEnumerator body; public string method; public float wait; public int frame; }

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static List<Routine> routines = new List<Routine>();
		internal static int frameCount;
		internal static string sceneName = "";
		internal static event Action beforeUpdate;
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static int building;
		static float fixedTime;
		internal static string pendingScene;

		/// <summary>Registers the builder of a scene, run when SceneManager.LoadScene names it.</summary>
		public static void Scene(string name, Action builder) { scenes[name] = builder; }

		/// <summary>Keeps an object (and its children) out of the scene as a prefab, loadable by name.</summary>
		public static GameObject Prefab(GameObject go)
		{
			foreach (GameObject g in Tree(go)) { g.prefab = true; objects.Remove(g); }
			prefabs[go.name] = go;
			return go;
		}
		internal static GameObject Resource(string name) { GameObject g; prefabs.TryGetValue(name, out g); return g; }

		/// <summary>Runs the host's object creation; Awake runs after it returns, as after Unity's loading.</summary>
		public static void Build(Action build)
		{
			building++;
			try { build(); } finally { building--; }
			foreach (GameObject g in objects.ToList()) Wake(g);
		}

		/// <summary>Starts from nothing: no objects, scenes kept, the stand-ins' state cleared.</summary>
		public static void Reset()
		{
			foreach (GameObject g in objects) g.destroyed = true;
			objects.Clear(); destroyQueue.Clear(); routines.Clear();
			pendingScene = null; sceneName = ""; fixedTime = 0;
			Time.timeScale = 1f; Time.deltaTime = 0f;
			Input.touches = new Touch[0]; Input.mouseButtonDown = false;
			PlayerPrefs.Reload(); Physics.inside.Clear();
			SceneManager.Clear();
			resetters?.Invoke();
		}
		internal static event Action resetters;

		internal static IEnumerable<GameObject> Tree(GameObject root)
		{
			yield return root;
			foreach (Transform c in root.transform.children.ToList())
				foreach (GameObject g in Tree(c.gameObject)) yield return g;
		}
		/// <summary>The scene's active objects, for the host.</summary>
		public static IEnumerable<GameObject> SceneObjects() { return Live(); }
		internal static IEnumerable<GameObject> Live() { return objects.Where(g => g && g.activeInHierarchy).ToList(); }

		internal static void Wake(GameObject go)
		{
			if (building > 0 || go.prefab || !go.activeInHierarchy) return;
			foreach (GameObject g in Tree(go))
				foreach (Component c in g.components.ToList())
					if (!c.awoken && g.activeInHierarchy) { c.awoken = true; Send(c, "Awake"); }
		}

		internal static MethodInfo Method(Type type, string name, int args)
		{
			string key = type.FullName + "." + name + "/" + args;
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
			return methods[key] = m;
		}

		/// <summary>A message by name, with the arguments or with no parameter; a script's exception goes to stderr.</summary>
		internal static bool Send(Component c, string message, params object[] args)
		{
			MethodInfo m = Method(c.GetType(), message, args.Length);
			if (m == null && args.Length > 0) { m = Method(c.GetType(), message, 0); args = new object[0]; }
			if (m == null) return false;
			try { m.Invoke(c, args); }
			catch (TargetInvocationException e) { Console.Error.WriteLine(e.InnerException); }
			return true;
		}
		internal static void SendMessage(GameObject g, string message, params object[] args)
		{
			foreach (Component c in g.components.ToList()) if (c is Behaviour) Send(c, message, args);
		}
		/// <summary>A message to every script of every active object of the scene.</summary>
		internal static void Broadcast(string message, params object[] args)
		{
			foreach (GameObject g in Live()) if (g.activeInHierarchy) SendMessage(g, message, args);
		}
		// Start goes to the behaviours not started yet; the other frame messages to the started ones.
		static void Each(string message)
		{
			bool start = message == "Start";
			foreach (GameObject g in Live())
				foreach (Component c in g.components.ToList())
				{
					Behaviour b = c as Behaviour;
					if (b && b.enabled && b.started != start && g.activeInHierarchy) { b.started = true; Send(b, message); }
				}
		}

		/// <summary>One frame of dt seconds, in Unity's order; a click runs just before the Update messages.</summary>
		public static void Frame(float dt, Action click = null)
		{
			frameCount++;
			Time.deltaTime = dt * Time.timeScale;
			Each("Start");
			float frameDelta = Time.deltaTime;
			// Unlike Unity, which caps the catch-up with Time.maximumDeltaTime, this loop runs as
			// many fixed steps as the accumulated time holds, so one long frame can run many
			// FixedUpdate and physics steps.
			for (fixedTime += frameDelta; fixedTime >= Physics.step; fixedTime -= Physics.step)
			{
				Time.deltaTime = Physics.step;
				Each("FixedUpdate");
				Physics.Simulate();
			}
			Time.deltaTime = frameDelta;
			beforeUpdate?.Invoke();
			click?.Invoke();
			Each("Update");
			foreach (Routine r in routines.ToList())
			{
				if (!r.owner || !r.owner.gameObject.activeInHierarchy) { routines.Remove(r); continue; }
				if (r.frame == frameCount || (r.wait -= Time.deltaTime) > 0) continue;
				if (r.method != null) { routines.Remove(r); Send(r.owner, r.method); }
				else if (!Step(r)) routines.Remove(r);
			}
			Each("LateUpdate");
			EndOfFrame();
		}

		internal static bool Step(Routine r)
		{
			bool more;
			try { more = r.body.MoveNext(); }
			catch (Exception e) { Console.Error.WriteLine(e); return false; }
			// Only WaitForSeconds delays a coroutine here; any other yielded value, including a
			// nested IEnumerator, resumes it on the next frame, whereas Unity waits for a nested
			// routine to finish.
			WaitForSeconds w = r.body.Current as WaitForSeconds;
			r.wait = w != null ? w.seconds : 0f;
			r.frame = frameCount;
			return more;
		}

		static void EndOfFrame()
		{
			while (destroyQueue.Count > 0)
			{
				Object o = destroyQueue[0];
				destroyQueue.RemoveAt(0);
				Component c = o as Component;
				if (o is GameObject) Kill((GameObject)o);
				else if (c && !(c is Transform)) { c.destroyed = true; c.go.components.Remove(c); }
				else o.destroyed = true;
			}
			if (pendingScene != null)
			{
				string next = pendingScene;
				pendingScene = null;
				Action builder;
				if (!scenes.TryGetValue(next, out builder)) { Console.Error.WriteLine("Scene '" + next + "' couldn't be loaded"); return; }
				foreach (GameObject g in objects.ToList()) if (g.transform.parent == null) Kill(g);
				string old = sceneName;
				sceneName = next;
				SceneManager.Changed(old, next);
				Build(builder);
			}
		}

		static void Kill(GameObject go)
		{
			if (go.transform.parent != null) go.transform.SetParent(null, false);
			foreach (GameObject g in Tree(go).ToList())
			{
				foreach (Component c in g.components.ToList()) if (c.awoken) Send(c, "OnDestroy");
				g.destroyed = true;
				foreach (Component c in g.components) c.destroyed = true;
				objects.Remove(g);
			}
		}

		/// <summary>Instantiate: the whole hierarchy with every component's field values; references that
		/// lead inside it point at the clones. The clone's Awake runs at once (after beforeAwake).</summary>
		internal static Object Clone(Object original, Transform parent, Vector3? position, Quaternion? rotation, Action<GameObject> beforeAwake = null)
		{
			GameObject src = original is Component ? ((Component)original).gameObject : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			building++;
			GameObject root = null;
			try
			{
				root = Copy(src, null, map);
				root.name = src.name + "(Clone)";
				foreach (KeyValuePair<Object, Object> p in map.ToList())
				{
					Component from = p.Key as Component;
					if (from != null && !(from is Transform)) CopyFields(from, p.Value, from.GetType(), map);
				}
				if (parent != null) root.transform.SetParent(parent, false);
				if (position.HasValue) { root.transform.position = position.Value; root.transform.rotation = rotation.Value; }
				beforeAwake?.Invoke(root);
			}
			finally { building--; }
			Wake(root);
			return map[original];
		}

		static GameObject Copy(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject g = new GameObject(src.name, src.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
			g.tag = src.tag;
			g.SetActive(src.activeSelf);
			map[src] = g; map[src.transform] = g.transform;
			g.transform.SetParent(parent, false);
			g.transform.localPosition = src.transform.localPosition;
			g.transform.localRotation = src.transform.localRotation;
			g.transform.localScale = src.transform.localScale;
			foreach (Component c in src.components) if (!(c is Transform)) map[c] = g.AddComponent(c.GetType());
			foreach (Transform child in src.transform.children) Copy(child.gameObject, g.transform, map);
			return g;
		}

		// Unity copies the serialised fields: public ones (and all of the engine's own components).
		static void CopyFields(object from, object to, Type type, Dictionary<Object, Object> map)
		{
			// Unity also copies private fields marked SerializeField and skips public ones marked
			// NonSerialized; this stub goes by visibility alone.
			for (Type t = type; t != typeof(Component) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (f.IsPublic || t.Assembly == typeof(Engine).Assembly || !(from is Component))
						f.SetValue(to, Map(f.GetValue(from), map));
		}
		static object Map(object v, Dictionary<Object, Object> map)
		{
			Object o = v as Object;
			object mapped;
			if (o != null) return map.TryGetValue(o, out Object m) ? m : o;
			Array a = v as Array;
			if (a != null)
			{
				Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) copy.SetValue(Map(a.GetValue(i), map), i);
				return copy;
			}
			if (v == null || v is string || v.GetType().IsValueType || !v.GetType().IsDefined(typeof(SerializableAttribute), false)) return v;
			mapped = Activator.CreateInstance(v.GetType(), true);
			CopyFields(v, mapped, v.GetType(), map);
			return mapped;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		public static event Action<Scene, Scene> activeSceneChanged;
		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadScene(string name) { Engine.pendingScene = name; }
		public static Scene GetActiveScene() { return new Scene { name = Engine.sceneName }; }
		internal static void Changed(string from, string to) { activeSceneChanged?.Invoke(new Scene { name = from }, new Scene { name = to }); }
		internal static void Clear() { activeSceneChanged = null; }
	}
}
