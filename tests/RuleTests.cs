/*
 * Exercises the game's rules through the GameTest helpers. Each test seeds PlayerPrefs with Prefs
 * or clears an environment variable, starts a race or the boot scene, then advances game time with
 * Wait and drives input through Run command strings and Turn. It asserts on the static Globals
 * fields, stored PlayerPrefs, which UI objects are active and the captured output log. Several
 * tests change Globals partway through a run, so the order of steps inside each test matters.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests : GameTest
{
	[Fact]
	public void FinishKeepsTheBestTimeAndPaysByTier()
	{
		// The stored record of 99 is slower than a 12 to 14 second finish, so the first run must
		// replace it.
		Prefs(settings.Concat(new[] { "bhop_aeonflux=99" }).ToArray());
		Race("playOffline", "bhop_aeonflux");
		Wait(14);
		float best = PlayerPrefs.GetFloat("bhop_aeonflux");
		Assert.InRange(best, 12f, 14f);
		Run("gameCanvas gameRestart", "wait 1");
		// Forcing the clock to 40 makes the second run slower than the stored best, which must
		// stay unchanged; with that time the finish screen shows 50 BP.
		Globals.Time = 40;
		Wait(14);
		Assert.True(Globals.Finish);
		Assert.Equal(best, PlayerPrefs.GetFloat("bhop_aeonflux"));
		Assert.Equal("You earned: 50 BP", Get<Text>("gameCanvas/finishScreen/reward").text);
	}

	[Fact]
	public void SpeedrunKeepsItsOwnRecordAndReportsNoScore()
	{
		Prefs(settings.Concat(new[] { "bkz_noob=99" }).ToArray());
		Race("playSpeedrun", "bkz_noob");
		Wait(14);
		Assert.True(Globals.Finish);
		// A speedrun finish writes its time under the "_speed" key and leaves the normal record of
		// 99 alone.
		Assert.Equal(99f, PlayerPrefs.GetFloat("bkz_noob"));
		Assert.InRange(PlayerPrefs.GetFloat("bkz_noob_speed"), 12f, 14f);
		Assert.DoesNotContain("reported", output.ToString());

		// A stored speedrun time of 5 s beats any 12 to 14 second finish, so it must survive the
		// next run and appear as "5 s".
		PlayerPrefs.SetFloat("bkz_noob_speed", 5);
		Run("gameCanvas gameExit", "wait 0.1");
		Race("playSpeedrun", "bkz_noob");
		Wait(14);
		Assert.True(Globals.Finish);
		Assert.Equal(5f, PlayerPrefs.GetFloat("bkz_noob_speed"));
		Assert.Equal("5 s", Get<Text>("gameCanvas/finishScreen/besttime").text);
	}

	[Fact]
	public void TheNinthDeathWithoutNoAdsShowsAnInterstitialBeforeTheDeadScreen()
	{
		Prefs(settings);
		Race("playOffline", "bkz_noob");
		Globals.noAds = false;
		// With adCount at 8, this death shows an interstitial and resets the count to 0. The black
		// screen stays up until the dead screen replaces it after about 2.1 more seconds.
		Globals.adCount = 8;
		Turn("left", 0.5f);
		Wait(1);
		Assert.Contains("interstitial shown", output.ToString());
		Assert.Equal(0, Globals.adCount);
		Assert.True(Active("gameCanvas/blackScreen") && !Active("gameCanvas/deadScreen"));
		Wait(2.1f);
		Assert.True(Active("gameCanvas/deadScreen") && !Active("gameCanvas/blackScreen"));

		Run("gameCanvas playerRespawn");
		// With noAds set, the same count of 8 shows no second interstitial, and the dead screen
		// appears straight away.
		Globals.noAds = true;
		Globals.adCount = 8;
		Turn("left", 0.5f);
		Wait(1);
		Assert.Equal(1, output.ToString().Split("interstitial shown").Length - 1);
		Assert.True(Active("gameCanvas/deadScreen"));
	}

	[Fact]
	public void CheckpointsOnlyMoveForwardAndRestartGoesBackToTheStart()
	{
		Prefs(settings);
		BHopController racer = Race("playOffline", "bkz_noob");
		Wait(2);
		Assert.True(Active("gameCanvas/respSplash"));
		gameManager gm = Get<gameManager>("Directional Light");
		// Trying to set checkpoint 0 after a later checkpoint was reached must not move the
		// respawn back: respawning still gives (0, 1, 6), while restart returns to (0, 1, 0) and
		// resets lastrespID to 0.
		gm.setRespawn(0, racer.photonView);
		Turn("left", 0.5f);
		Wait(2);
		Run("gameCanvas playerRespawn");
		OneFrameFrom(new Vector3(0, 1, 6), racer);
		Run("gameCanvas gameRestart");
		OneFrameFrom(new Vector3(0, 1, 0), racer);
		Assert.Equal(0, gm.lastrespID);
	}

	[Fact]
	public void JoystickTurnsGainsSpeedAndJumpsOnlyWhenHeld()
	{
		Prefs(settings.Concat(new[] { "useJoystick=1" }).ToArray());
		BHopController racer = Race("playOffline", "bkz_noob");
		Assert.True(Active("gameCanvas/joystick") && !Active("gameCanvas/buttons"));
		Wait(0.5f);
		Assert.True(racer.player.isGrounded);
		// Jump is pressed and released within 0.1 s, then the horizontal axis is held for 0.2 s.
		// Afterwards the racer must be airborne, above default speed and turned more than 20
		// degrees.
		Run("gameCanvas joystickJump", "wait 0.1", "gameCanvas joystickNotJump", "axis Horizontal 1", "wait 0.2");
		Assert.False(racer.player.isGrounded);
		Assert.True(racer.speed > racer.defSpeed);
		Assert.True(racer.transform.eulerAngles.y > 20);
	}

	[Fact]
	public void NoAdsEndsWithLessThanADayLeft()
	{
		// An expiry 0.9 days ahead is less than a day, so startup drops noAds, deletes the key and
		// shows the remove-ads button.
		Prefs("subcribeTime=" + Convert.ToString(DateTime.Now.AddDays(0.9)));
		StartGame();
		Assert.False(Globals.noAds);
		Assert.False(PlayerPrefs.HasKey("subcribeTime"));
		Assert.True(Active("menuCanvas/removeads1"));
	}

	[Fact]
	public void TheFirstSegmentOfTheWheelGivesAnotherSpin()
	{
		StartGame();
		// The fixed seed makes the spin land on "roulette (1)", which leaves the spin button
		// usable.
		UnityEngine.Random.InitState(FirstSegmentSeed);
		Assert.Equal("roulette (1)", Spin());
		Assert.True(Get<Button>("menuCanvas/wheel/wheelPanel(Clone)/spin_btn").interactable);
		Assert.Equal("Spin", Get<Text>("menuCanvas/wheel/wheelPanel(Clone)/spin_waitTime").text);
	}
	const int FirstSegmentSeed = 0;

	[Fact]
	public void APurchaseShortOfPointsSpendsNothing()
	{
		// 100 points cannot pay for an elite case, so the points and the case count stay as they
		// were.
		Prefs("bpoints=100");
		StartGame();
		Run("shopManager buyEliteCases_1");
		Assert.True(Active("menuCanvas/notenough_panel") && !Active("menuCanvas/success_panel"));
		Assert.Equal(100, Globals.points);
		Assert.Equal(1, Globals.CasesII_count);
	}

	[Fact]
	public void WithoutSignInTheMenuOpensAfterTenSeconds()
	{
		// Without an account, boot stays on "auth" at 9 s and reaches the menu by about 10.2 s
		// under the default nickname.
		Environment.SetEnvironmentVariable("PLAYGAMES_ACCOUNT", null);
		SceneManager.LoadScene("boot");
		Wait(9);
		Assert.Equal("auth", Scene);
		Wait(1.2f);
		Assert.Equal("menu", Scene);
		Assert.Equal("playa", Globals.nickname);
	}

	[Fact]
	public void WithoutNetworkTheMenuOpensAtOnce()
	{
		Environment.SetEnvironmentVariable("NO_NETWORK", "1");
		StartGame();
		Assert.False(Globals.haveInternet);
		Assert.Equal("playa", Globals.nickname);
	}

	[Fact]
	public void AViewerWithoutSignInIsSentBackToTheMenu()
	{
		Environment.SetEnvironmentVariable("PLAYGAMES_ACCOUNT", null);
		SceneManager.LoadScene("boot");
		Wait(10.2f);
		Run("rooms/bhop_aeonflux setTargetConnect", "multiplayerManager playSpectatorView", "wait 0.1");
		// About 0.1 s after the request, the game is either in offline mode or already back at the
		// menu. It must reach the menu 0.1 s later.
		Assert.True(PhotonNetwork.offlineMode || Scene == "menu");
		Wait(0.1f);
		Assert.Equal("menu", Scene);
	}

	[Fact]
	public void ShadowsWithoutSignInFallBackOffline()
	{
		Environment.SetEnvironmentVariable("PLAYGAMES_ACCOUNT", null);
		Prefs(settings);
		SceneManager.LoadScene("boot");
		Wait(10.2f);
		// Shadows without sign-in switch to offline mode and create a local object named after the
		// default nickname.
		Run("multiplayerManager playShadows bhop_blocks", "wait 0.5");
		Assert.True(PhotonNetwork.offlineMode);
		Assert.NotNull(Host.Find("playa_local"));
	}

}
