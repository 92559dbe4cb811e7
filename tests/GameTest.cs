using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh PlayerPrefs file, signed in as "alice", and drives the game as the
/// example does: its scenes, UI events and frames.
/// </summary>
public abstract class GameTest : IDisposable
{
	static GameTest() { Scenes.Register(); }

	protected readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;
	readonly string prefs = Path.GetTempFileName();

	protected GameTest()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
		Environment.SetEnvironmentVariable("PLAYGAMES_ACCOUNT", "alice");
		Environment.SetEnvironmentVariable("NO_NETWORK", null);
		Engine.Reset();
		Globals.noAds = true; Globals.adCount = 0; Globals.nickname = "playa";
		Globals.Dead = Globals.Finish = false;
		Globals.isOffline = Globals.isSpeedrun = Globals.isMP_Shadows = Globals.isMP_SpectatorHost = Globals.isMP_SpectatorView = false;
		Console.SetOut(output);
	}

	public void Dispose()
	{
		Console.SetOut(console);
		File.Delete(prefs);
	}

	protected static readonly string[] settings = { "useButtons=1", "sensitivity=3", "fieldofview=70", "showHands=1", "showFPS=1", "enableSpeed=1", "enableChat=1" };

	/// <summary>Settings as a settings screen would have saved them, "key=value" each.</summary>
	protected void Prefs(params string[] lines)
	{
		File.WriteAllLines(prefs, lines);
		Engine.Reset();
	}

	protected static void Run(params string[] commands)
	{
		foreach (string c in commands) Assert.Equal("ok", Host.Run(c));
	}
	protected static void Wait(float seconds) { Host.Wait(seconds); }
	protected static T Get<T>(string path) { return Host.Find(path).GetComponent<T>(); }
	protected static bool Active(string path) { GameObject g = Host.Find(path); return g != null && g.activeInHierarchy; }
	protected static string Scene { get { return SceneManager.GetActiveScene().name; } }

	/// <summary>From the boot scene through sign-in to the menu.</summary>
	protected static void StartGame()
	{
		SceneManager.LoadScene("boot");
		Wait(0.2f);
		Assert.Equal("menu", Scene);
	}

	/// <summary>A map started from the menu in a mode (booting to the menu when elsewhere), and the racer's first touch.</summary>
	protected static BHopController Race(string mode, string map)
	{
		if (Scene != "menu") StartGame();
		Wait(0.1f);
		Run("multiplayerManager " + mode + " " + map);
		Wait(0.5f);
		Run("touch 1", "wait 0.1", "touch 0");
		return Get<BHopController>("playa_local");
	}

	/// <summary>A spot a typed call set, seen after the rest of that call's frame: at most the racer's
	/// speed and a jump's 5.2 upwards for 1/60 s away.</summary>
	protected static void OneFrameFrom(Vector3 spot, BHopController racer)
	{
		Assert.InRange((racer.transform.position - spot).magnitude, 0f, (racer.speed + 5.2f) * Host.frame);
	}

	/// <summary>Holds one turn button: left or right.</summary>
	protected static void Turn(string side, float seconds)
	{
		Run("gameCanvas AddTouch", "gameCanvas " + side + "StrafeOn", "wait " + seconds, "gameCanvas " + side + "StrafeOff", "gameCanvas DropTouch");
	}

	/// <summary>Opens the wheel, spins it until it stops, and gives the segment under the arrow.</summary>
	protected static string Spin()
	{
		Run("roulleteManager openWheel", "wait 0.1");
		Assert.True(Get<Button>("menuCanvas/wheel/wheelPanel(Clone)/spin_btn").interactable);
		Run("menuCanvas/wheel/wheelPanel(Clone) startSpin", "wait 25");
		Assert.True(Get<Button>("menuCanvas/wheel/wheelPanel(Clone)/back_btn").interactable);
		return Physics2D.Raycast(Host.Find("menuCanvas/wheel/wheelPanel(Clone)/center_arrow").transform.position, Vector2.zero).collider.name;
	}
}
