/*
 * Exercises the game end to end, one fact per feature. Each fact seeds PlayerPrefs through Prefs,
 * which also resets the engine, then boots with StartGame or Race. It drives scripts with Run
 * commands addressed by object path and advances simulated time with Wait. It then asserts on
 * Globals, PlayerPrefs, the active scene, UI texts and the console output GameTest captures. Every
 * Race here starts from the shared settings lines, and Prefs must come before any boot; a second
 * Prefs partway through, as in the swipe and gyro fact, restarts everything from the new values.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>One test a job of the game, from the start as the program joins it.</summary>
public class JobTests : GameTest
{
	[Fact]
	public void BootLocksLandscapeLoadsProgressAndGoesToSignIn()
	{
		Prefs("bpoints=500", "CasesI_count=3");
		// Set to true first, so the false read after boot can only come from the boot scene.
		Screen.autorotateToPortrait = true;
		SceneManager.LoadScene("boot");
		// Two frames are enough for boot to load the saved values and move on, but short of
		// StartGame's 0.2 s, so the scene is still the sign-in one and not yet the menu.
		Wait(2 * Host.frame);
		Assert.False(Screen.autorotateToPortrait);
		Assert.True(Screen.autorotateToLandscapeLeft && Screen.autorotateToLandscapeRight);
		Assert.Equal(ScreenOrientation.AutoRotation, Screen.orientation);
		Assert.Equal(500, Globals.points);
		Assert.Equal(3, Globals.CasesI_count);
		Assert.Equal("auth", Scene);
	}

	[Fact]
	public void SignInSetsTheNickname()
	{
		StartGame();
		// The constructor sets nickname to "playa" and the account variable to "alice", so this
		// equality shows sign-in replaced the nickname with the account name.
		Assert.Equal("alice", Globals.nickname);
	}

	[Fact]
	public void ShopSellsCasePacksForPoints()
	{
		Prefs("bpoints=500");
		StartGame();
		Run("shopManager buyKnifeCases_5");
		// 500 points before and 50 after means the five-case pack costs 450.
		Assert.Equal(50, Globals.points);
		// A fresh profile holds one case (the case fact reads 0 after opening one with no saved
		// count), so 1 + 5 = 6; it is read from PlayerPrefs, so the purchase reached the prefs and
		// not only Globals.
		Assert.Equal(6, PlayerPrefs.GetInt("CasesI_count"));
		Assert.True(Active("menuCanvas/success_panel"));
		Assert.Equal("50 BP", Get<Text>("menuCanvas/bpoints").text);
	}

	[Fact]
	public void OpeningACaseSpendsItAndGrantsTheItemUnderTheLine()
	{
		StartGame();
		Assert.Equal("knife_default", Get<Image>("menuCanvas/knives/slot0/image").sprite.name);
		int points = Globals.points;
		Run("CaseManager selectSlot 0", "CaseManager openCase");
		Assert.Equal(0, PlayerPrefs.GetInt("CasesI_count"));
		Assert.False(Get<Button>("menuCanvas/cases/openCase_btn").interactable);
		Run("wait 0.1", "menuCanvas/cases/casePanel(Clone) caseBttn", "wait 1");
		Assert.Null(Host.Find("menuCanvas/cases/casePanel(Clone)"));
		Assert.True(Active("menuCanvas/cases/dropPan"));
		string drop = Get<Image>("menuCanvas/cases/dropPan/finalDrop").sprite.name;
		// A drop named "points" plus a number pays that many points: Substring(6) skips the six
		// letters of "points", so "points250" adds 250. Any other drop is a knife and must show in
		// slot1, after the default knife in slot0.
		if (drop.StartsWith("points")) Assert.Equal(points + int.Parse(drop.Substring(6)), Globals.points);
		else Assert.Equal(drop, Get<Image>("menuCanvas/knives/slot1/image").sprite.name);
	}

	[Fact]
	public void InventoryShowsSavedKnivesEquipsAndSells()
	{
		// Three ids and 22 zeros make 25 saved entries; 50 are expected after boot, so the game
		// grows the saved array on start. The equipped knife, id 9, sits in slot 2.
		Prefs("knives_slotsID=1,5,9" + string.Concat(Enumerable.Repeat(",0", 22)), "invKnives_count=3", "curr_invID=9", "curr_invSlot=2", "bpoints=0");
		StartGame();
		Assert.Equal(50, PlayerPrefsX.GetIntArray("knives_slotsID").Length);
		Assert.Equal("knife_jade", Get<Image>("menuCanvas/knives/slot1/image").sprite.name);
		Assert.True(Active("menuCanvas/knives/slot2/check"));
		// Selling slot 1 (id 5) shifts the later ids down one place, so the equipped id 9 moves
		// from slot 2 to slot 1 and curr_invSlot follows it; starting from 0 points, the sale is
		// worth 150.
		Run("invManager selectSlot_knives 1", "invManager SellItem");
		Assert.Equal(new[] { 1, 9, 0 }, PlayerPrefsX.GetIntArray("knives_slotsID").Take(3));
		Assert.Equal(1, PlayerPrefs.GetInt("curr_invSlot"));
		Assert.True(Active("menuCanvas/knives/slot1/check"));
		Assert.Equal(150, Globals.points);
		Run("invManager selectSlot_knives 0", "invManager EquipItem");
		Assert.Equal(1, PlayerPrefs.GetInt("curr_invID"));
		Assert.True(Active("menuCanvas/knives/slot0/check"));
	}

	[Fact]
	public void TheDailyWheelPaysThePrizeUnderTheArrowOnceADay()
	{
		StartGame();
		// Seeds UnityEngine.Random before the spin, so any use of it by the wheel repeats from run
		// to run.
		UnityEngine.Random.InitState(1);
		string prize = Spin();
		Assert.NotEqual("roulette (1)", prize);
		int[] pay = { 0, 0, 100, 0, 0, 250, 0, 0, 500, 0, 0 };
		// Segment names take the form "roulette (N)": Substring(10) drops the ten characters
		// "roulette (" and TrimEnd drops the ")", so "roulette (5)" gives 5, which indexes the
		// tables below; pay[5] is 250 points and no extra cases.
		int segment = int.Parse(prize.Substring(10).TrimEnd(')'));
		Assert.Equal(1867725562 + pay[segment], Globals.points);
		// The tables run over segments 0 to 10: points go to 2, 5 and 8, CasesI_count to 3, 6 and
		// 9, CasesIII_count to 4, 7 and 10, each paying 1 to 3; the 1 + is the case of each kind
		// the profile starts with.
		Assert.Equal(1 + new[] { 0, 0, 0, 1, 0, 0, 2, 0, 0, 3, 0 }[segment], Globals.CasesI_count);
		Assert.Equal(1 + new[] { 0, 0, 0, 0, 1, 0, 0, 2, 0, 0, 3 }[segment], Globals.CasesIII_count);
		// Reopening after closeSpin must find the spin button disabled and a countdown in place of
		// the "Spin" text.
		Run("menuCanvas/wheel/wheelPanel(Clone) closeSpin", "roulleteManager openWheel", "wait 0.1");
		Assert.False(Get<Button>("menuCanvas/wheel/wheelPanel(Clone)/spin_btn").interactable);
		Assert.NotEqual("Spin", Get<Text>("menuCanvas/wheel/wheelPanel(Clone)/spin_waitTime").text);
	}

	[Fact]
	public void NoAdsSubscriptionSwitchesTheButtonPairs()
	{
		// An expiry a day and a half ahead, written with Convert.ToString in the current culture.
		// The constructor already sets noAds, so the telling checks are the button pairs and that
		// subscribeFailed can turn it off.
		Prefs("subcribeTime=" + Convert.ToString(DateTime.Now.AddDays(1.5)));
		StartGame();
		Assert.True(Globals.noAds);
		Assert.True(Active("menuCanvas/restore1") && !Active("menuCanvas/removeads1"));
		Run("NoAdsHandler subscribeFailed");
		Assert.False(Globals.noAds);
		Assert.True(Active("menuCanvas/removeads2") && !Active("menuCanvas/restore2"));
		// Sent as a command, subscribeSuccess is answered with a reply starting "unpaid" rather
		// than "ok"; the direct call on the component below is what reaches it.
		Assert.StartsWith("unpaid", Host.Run("NoAdsHandler subscribeSuccess"));
		Get<NoAdsHandler>("NoAdsHandler").subscribeSuccess();
		Assert.True(Globals.noAds);
		Assert.True(Active("menuCanvas/restore3") && !Active("menuCanvas/removeads3"));
		Assert.True(Get<Button>("menuCanvas/subscription_panel/accept").interactable);
	}

	[Fact]
	public void MapSearchFiltersTheEntriesByName()
	{
		StartGame();
		Run("mapsearchHandler updateSearch bkz");
		Assert.True(Active("menuCanvas/maps/bkz_noob"));
		Assert.False(Active("menuCanvas/maps/bhop_blocks"));
		// An empty query brings back the entries the previous filter hid.
		Run("mapsearchHandler updateSearch");
		Assert.True(Active("menuCanvas/maps/bhop_blocks") && Active("menuCanvas/maps/surf_ski"));
	}

	[Fact]
	public void PlayGamesTextsAreShown()
	{
		StartGame();
		Assert.Equal("Use Google Play Game Services", Get<Text>("menuCanvas/using").text);
		Assert.StartsWith("You need to enable", Get<Text>("menuCanvas/error2").text);
	}

	[Fact]
	public void TheMenuStartsAMapInOneModeAndThePickedSpectatorRoom()
	{
		StartGame();
		Run("multiplayerManager playSpeedrun bhop_blocks", "wait 0.1");
		Assert.Equal("bhop_blocks", Scene);
		Assert.True(Globals.isSpeedrun && !Globals.isOffline && !Globals.isMP_Shadows && !Globals.isMP_SpectatorHost && !Globals.isMP_SpectatorView);
		// Picking the room entry first gives playSpectatorView its target: both the scene that
		// loads and MP_SpectatorViewRoom come from it, and the speedrun flag from the previous run
		// is cleared.
		Run("gameCanvas gameExit", "wait 0.1", "rooms/bkz_noob setTargetConnect", "multiplayerManager playSpectatorView", "wait 0.1");
		Assert.Equal("bkz_noob", Scene);
		Assert.True(Globals.isMP_SpectatorView && !Globals.isSpeedrun);
		Assert.Equal("bkz_noob", Globals.MP_SpectatorViewRoom);
	}

	[Fact]
	public void ARaceTurnsGainsSpeedAndFinishesWithARecordAndAReward()
	{
		Prefs(settings);
		BHopController racer = Race("playOffline", "bhop_aeonflux");
		// Race's first touch has already started the run: the start text is gone and time runs at
		// normal speed.
		Assert.False(Active("gameCanvas/startText"));
		Assert.Equal(1f, Time.timeScale);
		// Holding a turn button for 0.15 s must leave speed above defSpeed.
		Turn("left", 0.15f);
		Assert.True(racer.speed > racer.defSpeed);
		Turn("right", 0.15f);
		int points = Globals.points;
		// Fourteen more seconds reach the finish; the saved best time lies between 12 and 14 s and
		// is shown as the float's default string plus " s".
		Wait(14);
		Assert.True(Active("gameCanvas/finishScreen"));
		float time = PlayerPrefs.GetFloat("bhop_aeonflux");
		Assert.InRange(time, 12f, 14f);
		Assert.Equal(time + " s", Get<Text>("gameCanvas/finishScreen/besttime").text);
		Assert.Equal("You earned: 125 BP", Get<Text>("gameCanvas/finishScreen/reward").text);
		Assert.Equal(points + 125, Globals.points);
		Run("gameCanvas openRecords");
		// Opening records prints the score sent to the map's leaderboard; the pattern wants 1,
		// then 2 to 4, then three digits, a value from 12000 to 14999, the range of the saved time
		// times 1000.
		Assert.Matches("leaderboard YOUR_LEADERBOARD_ID_bhop_aeonflux: 1[234][0-9]{3}\n", output.ToString());
		Run("gameCanvas gameExit", "wait 1");
		Assert.Equal("menu", Scene);
		// Leaving for the menu must not pay the reward again, and only one line of the whole
		// output may report a score.
		Assert.Equal(points + 125, Globals.points);
		Assert.Single(output.ToString().Split("\n"), l => l.Contains(" reported to "));
	}

	[Fact]
	public void DeathShowsTheDeadScreenAndRespawnReturnsToTheStart()
	{
		Prefs(settings);
		BHopController racer = Race("playOffline", "bkz_noob");
		// Half a second turning left and two seconds of running must end in death on this map.
		Turn("left", 0.5f);
		Wait(2);
		Assert.True(Globals.Dead);
		Assert.True(Active("gameCanvas/deadScreen"));
		Assert.True(Active("CanvasChat/chat_panel"));
		Run("gameCanvas playerRespawn");
		// (0, 1, 0) is the respawn spot; at a speed of 10 the racer may be (10 + 5.2) / 60, about
		// 0.25, away from it.
		OneFrameFrom(new Vector3(0, 1, 0), racer);
		Assert.False(Active("gameCanvas/deadScreen"));
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void PauseFreezesResumeGoesOnAndExitLeavesForTheMenu()
	{
		Prefs(settings);
		Race("playOffline", "bkz_noob");
		Run("gameCanvas PauseOn");
		Assert.True(Time.timeScale < 0.001f);
		Run("gameCanvas PauseOff");
		Assert.Equal(1f, Time.timeScale);
		Run("gameCanvas gameExit", "wait 0.1");
		Assert.Equal("menu", Scene);
		Wait(0.1f);
		Run("multiplayerManager playShadows bkz_noob", "wait 0.5");
		// Losing the connection during a shadows race must send the game back to the menu by
		// itself.
		PhotonNetwork.Disconnect();
		Wait(0.1f);
		Assert.Equal("menu", Scene);
	}

	[Fact]
	public void LevelTriggersTeleportLiftAndPlayASound()
	{
		Prefs(settings);
		BHopController racer = Race("playOffline", "bhop_blocks");
		float leastGravity = racer.gravity;
		// Up to 900 frames, 15 s at 1/60 s each, stopping early at the finish; the lowest gravity
		// seen shows the lift's -1 was applied at some point, and the final read shows gravity set
		// back to 15.
		for (int i = 0; i < 900 && !Globals.Finish; i++) { Wait(Host.frame); leastGravity = Math.Min(leastGravity, racer.gravity); }
		Assert.Equal(-1f, leastGravity);
		Assert.Equal(15f, racer.gravity);
		Assert.Contains("sound: impressive", output.ToString());
		// Restart puts the racer back at z 0; the precision of 3 decimal places allows for float
		// noise.
		Run("gameCanvas gameRestart");
		Assert.Equal(0, racer.transform.position.z, 3);
		Turn("right", 0.5f);
		Wait(1.5f);
		// Reaching z 40 or beyond within two seconds of the turn shows the racer passed the
		// teleport.
		Assert.True(racer.transform.position.z >= 40);
	}

	[Fact]
	public void TheLiftLiftsOnlyTheLocalPlayerAndFromItsFirstEntry()
	{
		Prefs(settings);
		BHopController racer = Race("playOffline", "bhop_blocks");
		// another body resting in the lift, off the racer's line
		GameObject crate = new GameObject("crate");
		// With a Rigidbody and a BoxCollider, the crate counts as a mover for the stub's trigger
		// checks, so any trigger it overlaps gets OnTriggerEnter for it ahead of the racer.
		crate.transform.position = new Vector3(-3, 1, 46);
		crate.AddComponent<BoxCollider>();
		// Without gravity the crate stays where it was placed instead of falling through the lift.
		crate.AddComponent<Rigidbody>().useGravity = false;
		// through the teleport, the racer reaches the lift within three seconds of the start
		Turn("right", 0.5f);
		float leastGravity = racer.gravity;
		for (int i = 0; i < 180; i++)
		{
			Wait(Host.frame);
			// Before z 44 the racer has not reached the lift, so any change to its gravity here
			// would have come from the crate.
			if (racer.transform.position.z < 44) Assert.Equal(15f, racer.gravity);
			leastGravity = Math.Min(leastGravity, racer.gravity);
		}
		Assert.Equal(-1f, leastGravity);
	}

	[Fact]
	public void TuningSlidersSetAndShowTheRacersValues()
	{
		Prefs(settings);
		BHopController racer = Race("playOffline", "bkz_noob");
		// Each command's number is shown with two decimals, so 5 reads "5.00"; only speed is also
		// checked on the racer, through defSpeed.
		Run("gameCanvas setSpeed 5", "gameCanvas setBoost 9", "gameCanvas setGravity 12");
		Assert.Equal(5f, racer.defSpeed);
		Assert.Equal("5.00", Get<Text>("gameCanvas/tuning/speed").text);
		Assert.Equal("9.00", Get<Text>("gameCanvas/tuning/boost").text);
		Assert.Equal("12.00", Get<Text>("gameCanvas/tuning/gravity").text);
	}

	[Fact]
	public void HandsWearTheEquippedSkinsAndTheFpsCounterRuns()
	{
		Prefs(settings.Concat(new[] { "curr_invID=13", "curr_invIDGloves=3" }).ToArray());
		BHopController racer = Race("playOffline", "bkz_noob");
		// Knife id 13 selects the bayonet hands over the knife ones; the knife skin and the gloves
		// skin each go to slot 0 of a separate renderer.
		Assert.True(racer.handsBayonet.activeSelf && !racer.handsKnife.activeSelf);
		Assert.Equal("knife skin 13", racer.bayonet1_vis.materials[0].name);
		Assert.Equal("gloves skin 3", racer.bayonet2_vis.materials[0].name);
		Wait(1.1f);
		// 59 to 60 leaves one frame of slack against the 60 frames a second the host runs.
		Assert.InRange(int.Parse(Get<Text>("gameCanvas/fps").text), 59, 60);
	}

	[Fact]
	public void SwipeTiltsTheCameraAndTheGyroResets()
	{
		Prefs(settings.Concat(new[] { "useSwipe=1" }).ToArray());
		BHopController racer = Race("playOffline", "bkz_noob");
		// Two identical drags from the centre of the stub's 1920 by 1080 screen together tilt the
		// camera to between 40 and 50 degrees.
		Run("drag 960 540 0 -150", "drag 960 540 0 -150");
		Assert.InRange(racer.main_cam.transform.localRotation.eulerAngles.x, 39.9f, 50.1f);

		// Prefs resets the engine, so the second Race boots again with gyro control instead of
		// swipe; the attitude is set level before the start.
		Prefs(settings.Concat(new[] { "useGyro=1" }).ToArray());
		Input.gyro.attitude = Quaternion.identity;
		racer = Race("playOffline", "bkz_noob");
		Input.gyro.attitude = Quaternion.Euler(20, 0, 0);
		Wait(Host.frame);
		// A 20 degree tilt from the level start reads 10 degrees on the camera; after resetGyro,
		// with the tilt still held, it reads 30.
		Assert.Equal(10f, racer.main_cam.transform.localRotation.eulerAngles.x, 1);
		Run("gameCanvas resetGyro", "wait 0.02");
		Assert.Equal(30f, racer.main_cam.transform.localRotation.eulerAngles.x, 1);
	}

	[Fact]
	public void ShadowsCreateARoomThenJoinIt()
	{
		Prefs(settings);
		Race("playShadows", "bhop_blocks");
		Assert.False(PhotonNetwork.offlineMode);
		string room = PhotonNetwork.room.Name;
		Assert.StartsWith("bhop_blocks", room);
		// A second shadows start on the same map gets the same room name, so it joins the room the
		// first start made.
		Run("gameCanvas gameExit", "wait 0.2", "multiplayerManager playShadows bhop_blocks", "wait 0.5");
		Assert.Equal(room, PhotonNetwork.room.Name);
		Assert.NotNull(Host.Find("playa_local"));
	}

	[Fact]
	public void SpectatorHostListsViewersSendsAdsAndSwitchesToViewing()
	{
		Prefs(settings);
		BHopController racer = Race("playSpectatorHost", "bhop_aeonflux");
		Assert.Equal("bhop_aeonflux", PhotonNetwork.room.Name);
		// a viewer in the room: this process plays its side too
		GameObject viewer = PhotonNetwork.Instantiate("FPSControllerSpectator", Vector3.zero, Quaternion.identity, 0);
		Globals.isMP_SpectatorView = true;
		Wait(0.1f);
		Assert.Equal("Viewers: 1", Get<Text>("gameCanvas/hostViewers").text);
		Assert.Equal("alice\n", Get<Text>("gameCanvas/hostVList").text);
		Globals.noAds = false;
		// With ads allowed and the count at 8, the half-second turn and the two seconds after it
		// must show exactly two interstitials, counted in the captured output.
		Globals.adCount = 8;
		Turn("left", 0.5f);
		Wait(2);
		Assert.Equal(2, output.ToString().Split("interstitial shown").Length - 1);
		Assert.Equal(3, Globals.status_last);
		viewer.GetComponent<BHopSpectator>().sendExit();
		Assert.Equal("Viewers: 0", Get<Text>("gameCanvas/hostViewers").text);
		// changeMode turns the host into a viewer: a spectator object appears and the host flag
		// clears.
		Run("gameCanvas changeMode", "wait 0.2");
		Assert.NotNull(Host.Find("spectator_local"));
		Assert.True(Globals.isMP_SpectatorView && !Globals.isMP_SpectatorHost);
	}

	[Fact]
	public void SpectatorViewFollowsTheHostsRacer()
	{
		Prefs(settings);
		StartGame();
		Run("rooms/bhop_aeonflux setTargetConnect", "multiplayerManager playSpectatorView", "wait 0.5");
		BHopSpectator spectator = Get<BHopSpectator>("spectator_local");
		Assert.False(Active("viewCanvas/loading_panel"));
		// the host's racer, as the host's client spawns it in the room
		GameObject racer = PhotonNetwork.Instantiate("FPSControllerBhop", new Vector3(0, 1, 3), Quaternion.identity, 0);
		// Given an owner other than the signed-in alice, as a racer from another client would
		// have.
		racer.GetComponent<PhotonView>().owner = new PhotonPlayer { NickName = "bob" };
		// Set to 1 so the timed checks below run at normal speed, whatever the view left it at.
		Time.timeScale = 1f;
		Run("viewCanvas nextTarget", "wait 1.1");
		Assert.Equal(racer.transform, spectator.target);
		float yaw = spectator.transform.eulerAngles.y;
		Run("drag 100 100 10 0", "wait 0.1");
		Assert.NotEqual(yaw, spectator.transform.eulerAngles.y, 1);
		// Started at 2 s, the view's clock reads about 2.5 half a second later; the first word of
		// the text is the number.
		spectator.photonView.RPC("RPC_TimeStart", PhotonNetwork.player, 2f);
		Wait(0.5f);
		Assert.InRange(float.Parse(Get<Text>("viewCanvas/SecondsText").text.Split(' ')[0]), 2.45f, 2.55f);
		Run("viewCanvas changeView", "wait 0.05");
		// changeView puts the spectator camera exactly at the racer's FirstPersonCharacter child.
		Assert.Equal(racer.transform.Find("FirstPersonCharacter").position, spectator.sp_Camera.transform.position);
		Run("viewCanvas changeMode", "wait 0.2");
		Assert.NotNull(Host.Find("playa_local"));
		Run("gameCanvas gameExit", "wait 0.2");
		Assert.Equal("menu", Scene);
		// the spectator, gone, no longer listens for scene changes
		Assert.Null(typeof(SceneManager).GetField("activeSceneChanged", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null));
	}

	[Fact]
	public void ChatShowsTheMapsChannelAndOpensWithPause()
	{
		Prefs(settings);
		Race("playOffline", "bhop_blocks");
		Assert.Equal("bhop_blocks", Get<Text>("CanvasChat/channels/selector(Clone)/name").text);
		// The message is sent before the channel is clicked and the panel is opened by pausing,
		// and it still shows, prefixed by the signed-in name.
		Run("CanvasChat OnEnterSend hi all", "wait 0.05", "CanvasChat/channels/selector(Clone) OnPointerClick", "gameCanvas PauseOn");
		Assert.True(Active("CanvasChat/chat_panel"));
		Assert.Equal("alice: hi all", Get<Text>("CanvasChat/chat_panel/messages").text);
		Run("gameCanvas PauseOff");
		Assert.False(Active("CanvasChat/chat_panel"));
	}

	[Fact]
	public void SurfStartsOnTouchTimesAndFinishes()
	{
		StartGame();
		Run("multiplayerManager playOffline surf_ski", "wait 0.2");
		Assert.True(Active("surfCanvas/startText"));
		// Until the first touch the surf map waits with time stopped; Race, by contrast, touches
		// at once.
		Assert.Equal(0f, Time.timeScale);
		Run("surfer AddTouch", "wait 1");
		Assert.False(Active("surfCanvas/startText"));
		// Globals.Time counts the run from the touch, so one second of waiting gives 0.95 to 1.05.
		Assert.InRange(Globals.Time, 0.95f, 1.05f);
		Assert.True(float.Parse(Get<Text>("surfCanvas/speed").text) > 6);
		Wait(2);
		Assert.True(Active("surfCanvas/finishScreen"));
		float time = PlayerPrefs.GetFloat("surf_ski");
		Assert.InRange(time, 1f, 3f);
		Assert.Equal(time + " s", Get<Text>("surfCanvas/besttime").text);
	}

	[Fact]
	public void ASurferTurningOffTheRampDiesOnTheFloor()
	{
		StartGame();
		// Holding right strafe for three seconds carries the surfer past x 10, off the ramp, so
		// the run ends on the dead screen and not the finish.
		Run("multiplayerManager playOffline surf_ski", "wait 0.2", "surfer AddTouch", "surfer rightStrafeOn", "wait 3");
		Assert.True(Host.Find("surfer").transform.position.x > 10);
		Assert.True(Active("surfCanvas/deadScreen") && !Active("surfCanvas/finishScreen"));
	}

	[Fact]
	public void PhotonTestJoinsARoomAndTheCountIsPrinted()
	{
		SceneManager.LoadScene("PhotonTest");
		Wait(0.2f);
		Assert.StartsWith("bhop_aeonflux_", PhotonNetwork.room.Name);
		Assert.Contains("Joined Room", output.ToString());
		PhotonNetwork.Disconnect();
		SceneManager.LoadScene("checkCCUs");
		Wait(0.2f);
		// "\r" is removed so the check holds with either line ending; the last line printed is the
		// count, 1.
		Assert.EndsWith("\n1\n", output.ToString().Replace("\r", ""));
	}
}
