using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

/// <summary>
/// The host's part: loads a scene, runs the frames and takes typed commands, one a line.
/// </summary>
public static class Host
{
	public const float frame = 1f / 60f;

	public static void Main(string[] args)
	{
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		Scenes.Register();
		SceneManager.LoadScene(args.Length > 0 ? args[0] : "boot");
		Engine.Frame(frame);
		string line;
		while ((line = Console.ReadLine()) != null)
			if (line.Trim() != "") Console.WriteLine(Run(line.Trim()));
	}

	public static void Wait(float seconds)
	{
		for (float t = 0; t < seconds - frame / 2; t += frame) Engine.Frame(frame);
	}

	/// <summary>One command; gives back what it has to say.</summary>
	public static string Run(string line)
	{
		string[] w = line.Split(' ');
		float[] n = w.Skip(1).Select(s => float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : 0f).ToArray();
		switch (w[0])
		{
			case "wait": Wait(n[0]); return "ok";
			case "touch": Input.touches = Enumerable.Repeat(new Touch { phase = TouchPhase.Stationary, position = new Vector2(960, 540) }, (int)n[0]).ToArray(); return "ok";
			case "axis": CrossPlatformInputManager.SetAxis(w[1], n[1]); return "ok";
			case "drag":
				Touch[] held = Input.touches;
				Input.touches = new[] { new Touch { phase = TouchPhase.Moved, position = new Vector2(n[0], n[1]), deltaPosition = new Vector2(n[2], n[3]) } };
				Engine.Frame(frame);
				Input.touches = held;
				return "ok";
			case "show": return w.Length > 1 ? Show(Find(line.Substring(5))) : Show();
		}
		// "<path> <method> [arg]": the path may hold spaces, so each split is tried. A purchase's
		// result comes from the store, which answers unpaid here, never from the screen.
		if (w.Any(x => x.StartsWith("addCash_") || x == "subscribeSuccess")) return "unpaid: a purchase result comes from the store";
		for (int i = 1; i < w.Length; i++)
		{
			GameObject g = GameObject.Find(string.Join(" ", w.Take(i)));
			if (g == null) continue;
			string arg = string.Join(" ", w.Skip(i + 1));
			List<Action> calls = new List<Action>();
			foreach (MonoBehaviour b in g.GetComponents<MonoBehaviour>())
			{
				MethodInfo m = b.GetType().GetMethods().FirstOrDefault(x => x.Name == w[i] && x.GetParameters().Length <= 1);
				if (m == null) continue;
				ParameterInfo[] ps = m.GetParameters();
				object[] a = ps.Length == 0 ? new object[0] : new[] { ps[0].ParameterType == typeof(PointerEventData) ? new PointerEventData()
					: Convert.ChangeType(arg, ps[0].ParameterType, CultureInfo.InvariantCulture) };
				calls.Add(() => { try { m.Invoke(b, a); } catch (TargetInvocationException e) { Console.Error.WriteLine(e.InnerException); } });
			}
			if (calls.Count == 0) continue;
			// As a click: inside the next frame, before its Update messages.
			Engine.Frame(frame, () => calls.ForEach(c => c()));
			return "ok";
		}
		return "no such command, object or method: " + line;
	}

	/// <summary>An object at a path, inactive ones under an active parent too.</summary>
	public static GameObject Find(string path)
	{
		GameObject g = GameObject.Find(path);
		for (int i = path.LastIndexOf('/'); g == null && i > 0; i = path.LastIndexOf('/', i - 1))
		{
			GameObject parent = GameObject.Find(path.Substring(0, i));
			Transform t = parent != null ? parent.transform.Find(path.Substring(i + 1)) : null;
			if (t != null) g = t.gameObject;
		}
		return g;
	}

	static string PathOf(GameObject g) { return g.transform.parent == null ? g.name : PathOf(g.transform.parent.gameObject) + "/" + g.name; }

	/// <summary>The scene's name and every active Text.</summary>
	static string Show()
	{
		IEnumerable<string> texts = Engine.SceneObjects().Where(g => g.GetComponent<Text>() != null).Select(g => PathOf(g) + ": " + g.GetComponent<Text>().text);
		return "scene " + SceneManager.GetActiveScene().name + "\n" + string.Join("\n", texts);
	}

	/// <summary>One object: active or not, its scripts' simple public fields, its UI state.</summary>
	static string Show(GameObject g)
	{
		if (g == null) return "not found (or not active)";
		List<string> lines = new List<string> { PathOf(g) + (g.activeInHierarchy ? " active" : " inactive") + " at " + g.transform.position };
		foreach (Component c in g.GetComponents<Component>())
		{
			if (c is Text) lines.Add("  Text: " + ((Text)c).text);
			else if (c is Button) lines.Add("  Button: interactable " + ((Button)c).interactable);
			else if (c is Toggle) lines.Add("  Toggle: isOn " + ((Toggle)c).isOn);
			else if (c is Image) lines.Add("  Image: " + ((Image)c).sprite);
			else if (c is MonoBehaviour)
				foreach (FieldInfo f in c.GetType().GetFields().Where(f => f.FieldType.IsPrimitive || f.FieldType == typeof(string)))
					lines.Add("  " + c.GetType().Name + "." + f.Name + " = " + f.GetValue(c));
		}
		return string.Join("\n", lines);
	}
}
