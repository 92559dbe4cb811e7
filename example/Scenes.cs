/*
 * Builds each scene and the player prefabs from code. Register gives Engine one builder per scene
 * name and one build step for the racer and spectator prefabs. Each builder makes named
 * GameObjects through Obj and its wrappers, then assigns the scripts' public fields to the objects
 * it has just made. Menu wires every menu manager onto one canvas, Bhop lays out one course shared
 * by all bhop maps, and Surf lays out the surf map. The knives and gloves name lists feed both the
 * inventory sprites and the case drop lists, so both use the same order.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scenes and prefabs, built in code as the scene files would hold them: objects named as the
/// scripts find them, fields wired, public arrays empty. No art: blank placeholders.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Each name gets the Bhop builder, a map panel in the menu and a spectator room entry; the
	/// surf map gets only a builder and a map panel.
	/// </summary>
	public static readonly string[] bhopMaps = { "bhop_aeonflux", "bhop_blocks", "bkz_noob" };
	public const string surfMap = "surf_ski";

	// Item ids are 1-based; CaseScript's drop tables name the same sprites.
	static readonly string[] knives = ("knife_default knife_whitecamo knife_spacedust knife_fashion knife_jade knife_chrome knife_danger " +
		"knife_gold knife_sauce knife_rainbowtile knife_artifact bayonet_default bayonet_frozen bayonet_hardened butterfly_default " +
		"butterfly_fuchsia butterfly_crimson karambit_default karambit_venom karambit_extra glock18_default glock18_silver usp_default " +
		"usp_elite ak47_default ak47_mythic m4a1_default m4a1_bronze awp_default awp_mlg").Split(' ');
	/// <summary>
	/// Eleven names, as many as the glove materials Racer makes; the knives list has thirty, as
	/// many as its knife materials.
	/// </summary>
	static readonly string[] gloves = ("gloves_default gloves_rusty gloves_latex gloves_deepocean gloves_leather gloves_tiger gloves_pinky " +
		"gloves_billyschoice gloves_fireball gloves_colorful gloves_bandit").Split(' ');

	public static void Register()
	{
		// "boot" is the scene Host.Main loads when it is started without an argument.
		Engine.Scene("boot", () => Obj("chatOn").AddComponent<chatOn>());
		Engine.Scene("auth", () => Obj("authManager").AddComponent<authManager>());
		Engine.Scene("menu", Menu);
		// All three bhop maps share one builder, so they differ only in scene name.
		foreach (string map in bhopMaps) Engine.Scene(map, Bhop);
		Engine.Scene(surfMap, Surf);
		Engine.Scene("PhotonTest", () => Obj("PhotonTest").AddComponent<PhotonTest>());
		Engine.Scene("checkCCUs", () => Obj("checkCCUs").AddComponent<checkCCUs>());
		Engine.Build(() => { Racer(); Spectator(); });
	}

	/// <summary>
	/// position is local: relative to the parent when one is given, otherwise a world position;
	/// active=false hides this object and, through activeInHierarchy, everything later parented
	/// under it.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, Vector3 position = default(Vector3), bool active = true)
	{
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.SetParent(parent.transform, false);
		g.transform.localPosition = position;
		g.SetActive(active);
		return g;
	}
	/// <summary>
	/// The component goes on a new child called name under parent, not on parent itself, so
	/// Add&lt;Button&gt;(canvas, "equipKnife") makes menuCanvas/equipKnife.
	/// </summary>
	static T Add<T>(GameObject parent, string name, bool active = true) where T : Component
	{
		return Obj(name, parent, default(Vector3), active).AddComponent<T>();
	}
	static Text Label(GameObject parent, string name, bool active = true) { return Add<Text>(parent, name, active); }
	/// <summary>
	/// Unlike Label, a panel starts inactive unless true is passed, as for respSplash and the
	/// viewer's loading_panel.
	/// </summary>
	static GameObject Panel(GameObject parent, string name, bool active = false) { return Obj(name, parent, default(Vector3), active); }
	/// <summary>
	/// Boxes are always root objects, solid and "Untagged" by default; the Deadly, Finish and
	/// Teleport tags mark the course's special volumes.
	/// </summary>
	static BoxCollider Box(string name, Vector3 position, Vector3 size, string tag = "Untagged", bool trigger = false)
	{
		BoxCollider b = Obj(name, null, position).AddComponent<BoxCollider>();
		b.size = size; b.isTrigger = trigger; b.gameObject.tag = tag;
		return b;
	}
	static Sprite[] Sprites(string[] names) { return names.Select(n => new Sprite(n)).ToArray(); }
	/// <summary>
	/// Names are numbered from 1: Materials("gloves skin ", 11) gives "gloves skin 1" up to "gloves
	/// skin 11".
	/// </summary>
	static Material[] Materials(string prefix, int count) { return Enumerable.Range(1, count).Select(i => new Material(prefix + i)).ToArray(); }

	/// <summary>
	/// Each manager sits on its own root object named after its type, while the UI it drives hangs
	/// under menuCanvas, so paths such as "shopManager" or "menuCanvas/bpoints" reach them.
	/// </summary>
	static void Menu()
	{
		GameObject canvas = Obj("menuCanvas");
		shopManager shop = Obj("shopManager").AddComponent<shopManager>();
		shop.bpoints_text = Label(canvas, "bpoints");
		shop.success_panel = Panel(canvas, "success_panel");
		shop.notenough_panel = Panel(canvas, "notenough_panel");

		invManager inv = Obj("invManager").AddComponent<invManager>();
		inv.knives_slotsID = new int[0]; inv.gloves_slotsID = new int[0];
		// Fifty slots per list, each at menuCanvas/knives/slot{i} with an "image" child and a
		// hidden "check" child.
		Inventory(canvas, "knives", 50, out inv.knives_slots, out inv.knives_images, out inv.knives_checks);
		Inventory(canvas, "gloves", 50, out inv.gloves_slots, out inv.gloves_images, out inv.gloves_checks);
		inv.knives_image = Sprites(knives);
		inv.gloves_image = Sprites(gloves);
		inv.equipitem_btn = Add<Button>(canvas, "equipKnife");
		inv.sellitem_btn = Add<Button>(canvas, "sellKnife");
		inv.equipitem_btnGloves = Add<Button>(canvas, "equipGloves");
		inv.sellitem_btnGloves = Add<Button>(canvas, "sellGloves");

		GameObject cases = Obj("cases", canvas);
		CaseManager cm = Obj("CaseManager").AddComponent<CaseManager>();
		// Four case toggles, slot0 to slot3, one for each WSprites set that CasePanel builds.
		cm.cases_slots = Enumerable.Range(0, 4).Select(i => Add<Toggle>(cases, "slot" + i)).ToArray();
		cm.knivesCase_text = Label(cases, "knivesCase");
		cm.eliteknivesCase_text = Label(cases, "eliteknivesCase");
		cm.glovesCase_text = Label(cases, "glovesCase");
		// The fourth label is named firearmsCase; its drop list in CasePanel is the knife names
		// from index 20 on, glock18_default to awp_mlg.
		cm.eliteglovesCase_text = Label(cases, "firearmsCase");
		cm.openCase_btn = Add<Button>(cases, "openCase_btn");
		// opencase_panel holds the registered prefab, not an object under the canvas.
		cm.opencase_panel = CasePanel();
		cm.parent_panel = cases;
		cm.inv_manager = inv;
		cm.dropPan = Panel(cases, "dropPan");
		cm.finalDrop = Add<Image>(cm.dropPan, "finalDrop");
		cm.shop_manager = shop;

		roulleteManager rm = Obj("roulleteManager").AddComponent<roulleteManager>();
		rm.shop_manager = shop;
		rm.parent_panel = Obj("wheel", canvas);
		rm.wheelOpen_panel = WheelPanel();

		NoAdsHandler na = Obj("NoAdsHandler").AddComponent<NoAdsHandler>();
		na.subscription_panel = Panel(canvas, "subscription_panel");
		na.accept_btn = Add<Button>(na.subscription_panel, "accept");
		na.decline_btn = Add<Button>(na.subscription_panel, "decline");
		na.removeads_btn1 = Panel(canvas, "removeads1"); na.restore_btn1 = Panel(canvas, "restore1");
		na.removeads_btn2 = Panel(canvas, "removeads2"); na.restore_btn2 = Panel(canvas, "restore2");
		na.removeads_btn3 = Panel(canvas, "removeads3"); na.restore_btn3 = Panel(canvas, "restore3");

		platformManager pm = Obj("platformManager").AddComponent<platformManager>();
		pm.using_text = Label(canvas, "using"); pm.descr_text = Label(canvas, "descr");
		pm.error1_text = Label(canvas, "error1"); pm.error2_text = Label(canvas, "error2");

		GameObject maps = Obj("maps", canvas);
		mapsearchHandler ms = Obj("mapsearchHandler").AddComponent<mapsearchHandler>();
		// The order is bhop_aeonflux, bhop_blocks, bkz_noob, then surf_ski, each an empty object
		// under menuCanvas/maps.
		ms.maps_panel = bhopMaps.Concat(new[] { surfMap }).Select(m => Obj(m, maps)).ToArray();

		Obj("multiplayerManager").AddComponent<multiplayerManager>();
		GameObject rooms = Obj("rooms", canvas);
		foreach (string map in bhopMaps)
		{
			// Both the room entry and its map_name child carry the map's name, so
			// menuCanvas/rooms/bhop_blocks/bhop_blocks is the child.
			spectatorConnect sc = Obj(map, rooms).AddComponent<spectatorConnect>();
			sc.map_name = Obj(map, sc.gameObject);
		}
	}

	/// <summary>
	/// The three out arrays are parallel: index i of each belongs to slot i.
	/// </summary>
	static void Inventory(GameObject canvas, string name, int count, out Toggle[] slots, out Image[] images, out GameObject[] checks)
	{
		GameObject list = Obj(name, canvas);
		slots = new Toggle[count]; images = new Image[count]; checks = new GameObject[count];
		for (int i = 0; i < count; i++)
		{
			slots[i] = Add<Toggle>(list, "slot" + i);
			images[i] = Add<Image>(slots[i].gameObject, "image");
			checks[i] = Panel(slots[i].gameObject, "check");
		}
	}

	// The strip of a case: item prefabs by colour, their sprites named as the case's labels.
	static GameObject CasePanel()
	{
		// Five rarity colours, in the same order as the WSprites fields below; only the last, red,
		// gets the "Red" tag.
		string[] colours = { "white", "blue", "purple", "pink", "red" };
		GameObject[] items = colours.Select(c => Obj("item_" + c)).ToArray();
		foreach (GameObject item in items) { item.AddComponent<Image>(); item.AddComponent<BoxCollider2D>(); }
		items[4].tag = "Red";

		GameObject panel = Obj("casePanel");
		CaseScript cs = panel.AddComponent<CaseScript>();
		cs.prefabs = items;
		// This array is parallel to prefabs: prefabsImages[i] is the Image on prefabs[i].
		cs.prefabsImages = items.Select(i => i.GetComponent<Image>()).ToArray();
		cs.sp = Obj("strip", panel);
		cs.sp.AddComponent<ScrollScript>().cs = cs;
		cs.sp.AddComponent<HorizontalLayoutGroup>();
		cs.center_line = Obj("center_line", panel, new Vector3(5.2f, 0, 0));
		cs.openCase_btn = Add<Button>(panel, "open_btn");
		// Case 0 pays points5, points10 or points20; the other three pay points10, points35 or
		// points50.
		string[] points = { "points5 points10 points20", "points10 points35 points50", "points10 points35 points50", "points10 points35 points50" };
		// Index 0, the default knife and default gloves, is left out: case 0 takes knives 1 to 10,
		// case 1 knives 10 to 19, case 2 gloves 1 to 10 and case 3 knives 20 to 29.
		string[][] drops = { knives.Skip(1).Take(10).ToArray(), knives.Skip(10).Take(10).ToArray(), gloves.Skip(1).ToArray(), knives.Skip(20).ToArray() };
		// Each drop list is cut into three, three, two and the rest: for case 0, blue is
		// whitecamo, spacedust, fashion; purple is jade, chrome, danger; pink is gold, sauce; red
		// is rainbowtile, artifact.
		cs.ws = Enumerable.Range(0, 4).Select(i => new WSprites {
			pointsW = Sprites(points[i].Split(' ')), blueW = Sprites(drops[i].Take(3).ToArray()),
			purpleW = Sprites(drops[i].Skip(3).Take(3).ToArray()), pinkW = Sprites(drops[i].Skip(6).Take(2).ToArray()),
			redW = Sprites(drops[i].Skip(8).ToArray()) }).ToArray();
		// The item prefabs are registered before the panel that refers to them.
		foreach (GameObject item in items) Engine.Prefab(item);
		return Engine.Prefab(panel);
	}

	// The daily wheel: ten segments round it, the arrow above it.
	static GameObject WheelPanel()
	{
		GameObject panel = Obj("wheelPanel");
		RouletteScript rs = panel.AddComponent<RouletteScript>();
		rs.spin_btn = Add<Button>(panel, "spin_btn");
		rs.back_btn = Add<Button>(panel, "back_btn");
		rs.spin_waitTime = Label(panel, "spin_waitTime");
		// Made with a RectTransform from the start, so its transform can be cast to the
		// RectTransform that wheel_tr holds.
		GameObject wheel = new GameObject("wheel", typeof(RectTransform));
		wheel.transform.SetParent(panel.transform, false);
		rs.wheel_tr = (RectTransform)wheel.transform;
		for (int k = 0; k < 10; k++)
		{
			// Segment k sits on a unit circle k·36 degrees clockwise from the top: k=0 at (0, 1),
			// k=1 at about (0.588, 0.809). The z rotation of −k·36 turns each segment to face
			// outward. Names count from 1, "roulette (1)" to "roulette (10)".
			double a = k * 36 * Math.PI / 180;
			GameObject seg = Obj("roulette (" + (k + 1) + ")", wheel, new Vector3((float)Math.Sin(a), (float)Math.Cos(a), 0));
			seg.transform.localRotation = Quaternion.Euler(0, 0, -k * 36);
			seg.AddComponent<BoxCollider2D>().size = new Vector2(0.62f, 0.4f);
		}
		// The arrow sits at (0, 1, 0), the same local point as "roulette (1)".
		rs.center_arrow = Obj("center_arrow", panel, new Vector3(0, 1, 0));
		return Engine.Prefab(panel);
	}

	static void Bhop()
	{
		gameManager gm = Obj("Directional Light").AddComponent<gameManager>();
		gm.chat_id = "chat-app";
		// player is only a marker at the spawn point, (0, 1, 0).
		gm.player = Obj("spawn", null, new Vector3(0, 1, 0));
		// Respawn 0 is the start; respawn 1 is at z 6, the same place as checkpoint1, whose
		// respawnID is 1.
		gm.respawn_point = new[] { Obj("respawn0", null, new Vector3(0, 1, 0)), Obj("respawn1", null, new Vector3(0, 1, 6)) };

		GameObject canvas = Obj("gameCanvas");
		obmanka ob = canvas.AddComponent<obmanka>();
		ob.countFPS = Panel(canvas, "fps");
		ob.countFPS.AddComponent<fpsView>().fpsText = ob.countFPS.AddComponent<Text>();
		ob.startText = Panel(canvas, "startText");
		ob.blackScreen = Panel(canvas, "blackScreen");
		ob.deadScreen = Panel(canvas, "deadScreen");
		ob.finishScreen = Panel(canvas, "finishScreen");
		ob.yourtimeUI = Label(ob.finishScreen, "yourtime");
		ob.besttimeUI = Label(ob.finishScreen, "besttime");
		ob.rewardUI = Label(ob.finishScreen, "reward");
		ob.useButtons_panel = Panel(canvas, "buttons");
		ob.useJoystick_panel = Panel(canvas, "joystick");
		ob.loading_panel = Panel(canvas, "loading_panel");
		ob.chMode_btn = Panel(canvas, "chMode_btn");
		GameObject tuning = Obj("tuning", canvas);
		ob.speedUI = Label(tuning, "speed");
		ob.boostUI = Label(tuning, "boost");
		ob.graviUI = Label(tuning, "gravity");
		// No field holds these labels, so they can be reached only by name.
		Label(canvas, "SecondsText"); Label(canvas, "SpeedText");
		Label(canvas, "hostViewers"); Label(canvas, "hostVList");
		gm.startText = ob.startText;
		gm.deadScreen = ob.deadScreen;
		// Unlike the other panels, respSplash starts active.
		gm.respSplash = Panel(canvas, "respSplash", true);

		GameObject view = Obj("viewCanvas");
		view.AddComponent<obmanka2>().chMode_btn = Panel(view, "chMode_btn");
		Add<fistmerightround>(Panel(view, "loading_panel", true), "spinner");
		Label(view, "SecondsText");

		ChatNewGui chat = Obj("CanvasChat").AddComponent<ChatNewGui>();
		chat.chat_panel = Panel(chat.gameObject, "chat_panel");
		chat.chat_text = Label(chat.chat_panel, "messages");
		chat.selector_list = Obj("channels", chat.gameObject);
		// The selector prefab is a root ChannelSelector with a "name" Text child; ChatNewGui
		// clones it under CanvasChat/channels once per subscribed channel.
		GameObject selector = Obj("selector");
		selector.AddComponent<ChannelSelector>();
		Label(selector, "name");
		Engine.Prefab(selector);
		chat.selector_prefab = selector;

		// The course runs along +z: start, checkpoint, sound, lift, finish; death on the left, a
		// teleport on the right and a deadly floor below.
		Box("ground", new Vector3(0, -0.5f, 26), new Vector3(11, 1, 56));
		// Its top is at y −9.5, well below the ground's top at 0, and it spans 100 by 100, so a
		// fall off any side lands on it.
		Box("deadly_floor", new Vector3(0, -10, 26), new Vector3(100, 1, 100), "Deadly");
		// The left wall at x −5 and the Teleport at x 5 run the whole 56-unit length beside the
		// ground, which spans x −5.5 to 5.5 and z −2 to 54.
		Box("deadly_wall", new Vector3(-5, 2, 26), new Vector3(1, 4, 56), "Deadly");
		Box("Finish", new Vector3(0, 2, 52), new Vector3(11, 4, 1), "Finish");
		// Touching the right side moves the player to z 40, past the checkpoint and short of the
		// lift at z 46.
		Box("Teleport", new Vector3(5, 2, 26), new Vector3(1, 4, 56), "Teleport").gameObject.AddComponent<tpHandler>().dest_point =
			Obj("tp_dest", null, new Vector3(0, 1, 40)).transform;
		// A trigger 6 high across the full width, so nothing walking the course passes z 6 without
		// entering it.
		respawnTrigger rt = Box("checkpoint1", new Vector3(0, 1, 6), new Vector3(11, 6, 1), "Untagged", true).gameObject.AddComponent<respawnTrigger>();
		rt.respawnID = 1; rt.game_manager = gm;
		BoxCollider sound = Box("soundTrigger", new Vector3(0, 1, 9), new Vector3(11, 6, 1), "Untagged", true);
		soundTrigger st = sound.gameObject.AddComponent<soundTrigger>();
		st.audio_source = sound.GetComponent<AudioSource>();
		st.isImpressive = true; st.audio_Impressive = new AudioClip("impressive");
		gm.sound_triggers = new[] { st };
		Box("lift", new Vector3(0, 1, 46), new Vector3(11, 6, 2), "Untagged", true).gameObject.AddComponent<liftTrigger>();
	}

	static void Surf()
	{
		// The surf map has no gameManager or chat; SurfController on the surfer body holds its UI.
		GameObject canvas = Obj("surfCanvas");
		Label(canvas, "SecondsText");
		// The ramp spans z −10 to 90, so the finish at z 89 is at its far end; the deadly floor
		// here is ten times as wide as the bhop one.
		Box("ramp", new Vector3(0, -0.5f, 40), new Vector3(20, 1, 100));
		Box("Finish", new Vector3(0, 2, 89), new Vector3(20, 4, 1), "Finish");
		Box("deadly_floor", new Vector3(0, -10, 40), new Vector3(1000, 1, 1000), "Deadly");
		// The surfer's box is 2 high and centred at y 1.5, so its base starts half a unit above
		// the ramp's top.
		BoxCollider body = Box("surfer", new Vector3(0, 1.5f, 0), new Vector3(1, 2, 1));
		body.gameObject.AddComponent<Rigidbody>();
		SurfController sc = body.gameObject.AddComponent<SurfController>();
		sc.main_cam = Add<Camera>(body.gameObject, "camera");
		sc.main_cam.gameObject.tag = "MainCamera";
		sc.startText = Panel(canvas, "startText");
		sc.deadScreen = Panel(canvas, "deadScreen");
		sc.finishScreen = Panel(canvas, "finishScreen");
		// Each name sets the field with "UI" appended, such as speedUI, to a label named without
		// it. GetField returns null for any name that is not a public field, and the SetValue call
		// then throws.
		foreach (string n in new[] { "speed", "gravity", "sensitivity", "fieldofview", "bonusspeed", "yourtime", "besttime", "wrtime" })
			typeof(SurfController).GetField(n + "UI").SetValue(sc, Label(canvas, n));
	}

	static void Racer()
	{
		// The racer prefab is tagged Player and carries a PhotonView, so PhotonNetwork.Instantiate
		// gives it a view id and the local owner.
		GameObject r = Obj("FPSControllerBhop");
		r.tag = "Player";
		CharacterController cc = r.AddComponent<CharacterController>();
		r.AddComponent<PhotonView>();
		AudioSource audio = r.AddComponent<AudioSource>();
		RPCHandler rpc = r.AddComponent<RPCHandler>();
		rpc.playersList = new string[0]; rpc.playersViews = new PhotonView[0];
		AdMobManager ad = r.AddComponent<AdMobManager>();
		BHopController bh = r.AddComponent<BHopController>();
		bh.player = cc; bh.audio_source = audio; bh.RPC_Handler = rpc; bh.admob_manager = ad;
		bh.footsteps_def = new AudioClip("footsteps");

		GameObject fpc = Obj("FirstPersonCharacter", r, new Vector3(0, 0.8f, 0));
		fpc.tag = "MainCamera";
		// main_cam and playa_cam are the same Camera; both cameras and the listener start
		// disabled.
		bh.main_cam = bh.playa_cam = fpc.AddComponent<Camera>();
		bh.playa_audio = fpc.AddComponent<AudioListener>();
		bh.playa_cam2 = Add<Camera>(fpc, "handsCamera");
		bh.playa_cam.enabled = bh.playa_cam2.enabled = bh.playa_audio.enabled = false;

		bh.hands = Obj("hands", fpc);
		// Every weapon renderer gets two materials, blade first and glove second.
		SkinnedMeshRenderer Skin(GameObject g, string n)
		{
			SkinnedMeshRenderer s = Add<SkinnedMeshRenderer>(g, n);
			s.materials = new[] { new Material("blade"), new Material("glove") };
			return s;
		}
		// Each weapon's hands group is an inactive panel under hands, holding one or two
		// renderers.
		bh.handsKnife = Panel(bh.hands, "handsKnife"); bh.knife_vis = Skin(bh.handsKnife, "knife");
		bh.handsBayonet = Panel(bh.hands, "handsBayonet"); bh.bayonet1_vis = Skin(bh.handsBayonet, "bayonet1"); bh.bayonet2_vis = Skin(bh.handsBayonet, "bayonet2");
		bh.handsButterfly = Panel(bh.hands, "handsButterfly"); bh.butterfly_vis = Skin(bh.handsButterfly, "butterfly");
		bh.handsKarambit = Panel(bh.hands, "handsKarambit"); bh.karambit_vis = Skin(bh.handsKarambit, "karambit");
		bh.handsGlock18 = Panel(bh.hands, "handsGlock18"); bh.glock18_vis1 = Skin(bh.handsGlock18, "glock1"); bh.glock18_vis2 = Skin(bh.handsGlock18, "glock2");
		bh.handsUSP = Panel(bh.hands, "handsUSP"); bh.usp_vis1 = Skin(bh.handsUSP, "usp1"); bh.usp_vis2 = Skin(bh.handsUSP, "usp2");
		bh.handsAK47 = Panel(bh.hands, "handsAK47"); bh.ak47_vis1 = Skin(bh.handsAK47, "ak1"); bh.ak47_vis2 = Skin(bh.handsAK47, "ak2");
		bh.handsM4A1 = Panel(bh.hands, "handsM4A1"); bh.m4a1_vis1 = Skin(bh.handsM4A1, "m4a1"); bh.m4a1_vis2 = Skin(bh.handsM4A1, "m4a2");
		bh.handsAWP = Panel(bh.hands, "handsAWP"); bh.awp_vis1 = Skin(bh.handsAWP, "awp1"); bh.awp_vis2 = Skin(bh.handsAWP, "awp2");
		// Thirty knife materials and eleven glove materials, one per name in the knives and gloves
		// lists.
		bh.knife_invset = Materials("knife skin ", 30);
		bh.gloves_invset = Materials("gloves skin ", 11);
		bh.mats = new Material[0];

		bh.player_body = Obj("body", r);
		bh.pl_anim = bh.player_body.AddComponent<Animator>();
		GameObject nick = Obj("nickname", r, new Vector3(0, 1.3f, 0));
		bh.txt_nickname = nick.AddComponent<TextMesh>();
		nick.AddComponent<LookAt>();
		Engine.Prefab(r);
	}

	static void Spectator()
	{
		// The spectator carries its own Camera and AudioListener on its root.
		GameObject s = Obj("FPSControllerSpectator");
		s.tag = "MainCamera";
		s.AddComponent<PhotonView>();
		BHopSpectator bs = s.AddComponent<BHopSpectator>();
		bs.sp_Camera = s.AddComponent<Camera>();
		bs.sp_Audio = s.AddComponent<AudioListener>();
		bs.spectator_Camera = s.AddComponent<SpectatorCamera>();
		bs.tr_playas = new GameObject[0];
		s.AddComponent<AdMobManager>();
		Engine.Prefab(s);
	}
}
