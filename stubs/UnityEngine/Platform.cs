// Stand-in for the Unity engine: time, input, screen, the application (an Android phone), PlayerPrefs in a
// file (PLAYERPREFS_FILE), Social routed to the active platform, cameras, audio, meshes and sprites.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1f;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
		public Vector2 deltaPosition;
	}

	public class Gyroscope
	{
		public bool enabled;
		public Quaternion attitude = Quaternion.identity;
	}

	/// <summary>Set by the host: the fingers on the screen, the mouse button, the gyro.</summary>
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static bool mouseButtonDown;
		public static bool multiTouchEnabled;
		public static Gyroscope gyro = new Gyroscope();
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		/// <summary>
		/// Only button 0 is answered, and it reads the host's flag rather than a press in this
		/// frame as in Unity.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseButtonDown; }
	}

	public enum ScreenOrientation { Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }

	public static class Screen
	{
		public static int width = 1920, height = 1080;
		public static ScreenOrientation orientation = ScreenOrientation.Portrait;
		public static bool autorotateToPortrait = true, autorotateToPortraitUpsideDown = true;
		public static bool autorotateToLandscapeLeft = true, autorotateToLandscapeRight = true;
	}

	public enum RuntimePlatform { Android, WindowsEditor }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static int targetFrameRate = -1;
		/// <summary>
		/// Fixed to a mobile Android device, where Unity reports the platform actually running.
		/// </summary>
		public static bool isMobilePlatform { get { return true; } }
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		/// <summary>NO_NETWORK set: the phone has no network.</summary>
		public static NetworkReachability internetReachability
		{
			get { return Environment.GetEnvironmentVariable("NO_NETWORK") != null ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork; }
		}
		/// <summary>
		/// Only prints the address; Unity opens it.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("open url: " + url); }
	}

	/// <summary>Values by key, one "key=value" a line in PLAYERPREFS_FILE (default playerprefs.txt).</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;

		static string File { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt"; } }
		static Dictionary<string, string> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, string>();
				if (System.IO.File.Exists(File))
					foreach (string line in System.IO.File.ReadAllLines(File))
					{
						int i = line.IndexOf('=');
						if (i > 0) values[line.Substring(0, i).Trim()] = line.Substring(i + 1).Trim();
					}
				return values;
			}
		}
		internal static void Reload() { values = null; }

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { Values.Remove(key); }
		public static void SetInt(string key, int value) { Values[key] = value.ToString(CultureInfo.InvariantCulture); }
		public static void SetFloat(string key, float value) { Values[key] = value.ToString("R", CultureInfo.InvariantCulture); }
		public static void SetString(string key, string value) { Values[key] = value; }
		public static int GetInt(string key)
		{
			int v; string s;
			return Values.TryGetValue(key, out s) && int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : 0;
		}
		public static float GetFloat(string key)
		{
			float v; string s;
			return Values.TryGetValue(key, out s) && float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : 0f;
		}
		public static string GetString(string key) { string s; return Values.TryGetValue(key, out s) ? s : ""; }
		public static void Save() { System.IO.File.WriteAllLines(File, Values.OrderBy(p => p.Key, StringComparer.Ordinal).Select(p => p.Key + "=" + p.Value)); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Handheld
	{
		/// <summary>
		/// Prints instead of vibrating the device.
		/// </summary>
		public static void Vibrate() { Console.WriteLine("vibrate"); }
	}

	public static class Social
	{
		internal static ISocialPlatform Active = new NoPlatform();
		public static ILocalUser localUser { get { return Active.localUser; } }
		public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }
		internal static void Set(ISocialPlatform p) { Active = p; }

		// Before a platform is activated nobody can sign in.
		class NoPlatform : ISocialPlatform, ILocalUser
		{
			public ILocalUser localUser { get { return this; } }
			public bool authenticated { get { return false; } }
			public string userName { get { return ""; } }
			public void Authenticate(Action<bool> callback) { callback(false); }
			public void ReportScore(long score, string board, Action<bool> callback) { callback(false); }
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		/// <summary>The first enabled camera tagged MainCamera.</summary>
		public static Camera main
		{
			get { return Engine.Live().Where(g => g.tag == "MainCamera").SelectMany(g => g.components).OfType<Camera>().FirstOrDefault(c => c.enabled); }
		}
	}

	public class AudioListener : Behaviour { }

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		/// <summary>
		/// Prints the clip's name instead of playing it.
		/// </summary>
		public void PlayOneShot(AudioClip clip) { Console.WriteLine("sound: " + (clip ? clip.name : "none")); }
	}

	public class Animator : Behaviour { }

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class Material : Object
	{
		public Material(string name) { this.name = name; }
	}

	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	public class SkinnedMeshRenderer : Component
	{
		/// <summary>
		/// The getter copies only the array and hands back the same Material objects, while Unity's
		/// materials gives instantiated copies.
		/// </summary>
		Material[] shared = new Material[0];
		/// <summary>Get gives a copy; set stores one.</summary>
		public Material[] materials { get { return (Material[])shared.Clone(); } set { shared = (Material[])value.Clone(); } }
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		void Authenticate(Action<bool> callback);
		bool authenticated { get; }
		string userName { get; }
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour { public string text = ""; }
	public class Button : Behaviour { public bool interactable = true; }
	public class Toggle : Behaviour { public bool isOn; }
	public class Image : Behaviour { public Sprite sprite; }

	/// <summary>Lays the active children out in a row, spacing apart, as the layout does before drawing.</summary>
	public class HorizontalLayoutGroup : Behaviour
	{
		public float spacing = 1f;
		void LateUpdate()
		{
			int i = 0;
			// Children go spacing apart from x 0, ignoring their sizes and any padding, unlike
			// Unity's layout, which uses the children's sizes.
			foreach (Transform c in transform.children) if (c.gameObject.activeSelf) c.localPosition = new Vector3(spacing * i++, 0, 0);
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData { }

	public interface IPointerClickHandler
	{
		void OnPointerClick(PointerEventData eventData);
	}
}

namespace UnityEngine.Advertisements
{
	// Only a using line names this namespace; a namespace needs a type to exist.
	internal class Unused { }
}
