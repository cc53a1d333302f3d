// The scenes, put together in code as the scene files did: main_menu, then r1l1 … r1l60, one level
// layout (main_menu.level_no says which route). Textures are blank named placeholders, styles plain,
// and rects laid out on the 1280×800 screen so that no two buttons of a screen overlap.
using UnityEngine;

/// <summary>
/// Builds every scene in code and registers it with the engine in build order. Register adds
/// main_menu first and then sixty level scenes that all share one build. MainMenu and Level create
/// the objects and set the fields of the game's scripts. They rely on small helpers for named
/// textures, styles, objects, screen pads and skins. Level also lays out a waypoint loop and keeps
/// three traffic cars out of the scene so that car_spawn can copy them.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Engine.AddScene("main_menu", MainMenu);
		// Because main_menu is added first, r1lN gets build index N, so loading level n by index
		// or by its name reaches the same scene.
		for (int n = 1; n <= 60; n++)
			Engine.AddScene("r1l" + n, Level);
	}

	/// <summary>
	/// The texture is 1×1, so only its name tells one texture from another.
	/// </summary>
	static Texture2D T(string name) { return new Texture2D(1, 1) { name = name }; }

	/// <summary>
	/// Only the normal state gets a background, a texture named like the style.
	/// </summary>
	static GUIStyle S(string name) { return new GUIStyle(name) { normal = new GUIStyleState { background = T(name) } }; }

	static GameObject O(string name, string tag = "Untagged", GameObject parent = null)
	{
		var o = new GameObject(name) { tag = tag };
		// Parenting puts the child in the parent's hierarchy, which the engine walks when waking
		// objects and when Prefab takes a car out of the scene.
		if (parent != null) o.transform.parent = parent.transform;
		return o;
	}

	/// <summary>A GUITexture whose area is given in screen pixels from the top left.</summary>
	static GUITexture Pad(string name, Rect area)
	{
		var t = O(name).AddComponent<GUITexture>();
		t.texture = T(name);
		// pixelInset counts y up from the bottom, so the top-left area is flipped: the
		// accelerator's Rect(1060, 560, 120, 200) has yMax 760 and gets inset y 800 − 760 = 40.
		t.pixelInset = new Rect(area.x, Screen.height - area.yMax, area.width, area.height);
		return t;
	}

	static GUISkin Skin(string name)
	{
		// Eight custom styles, custom0 to custom7, so any index from 0 to 7 finds one.
		var skin = new GUISkin { name = name, customStyles = new GUIStyle[8] };
		for (int i = 0; i < skin.customStyles.Length; i++)
			skin.customStyles[i] = new GUIStyle("custom" + i);
		return skin;
	}

	/// <summary>
	/// GameManager on the same object mutes this AudioSource from isMusicMute and plays its click
	/// through it.
	/// </summary>
	static void MainCamera(GameObject cam)
	{
		cam.AddComponent<Camera>();
		cam.AddComponent<AudioSource>().clip = new AudioClip { name = "music" };
		cam.AddComponent<GameManager>().click = new AudioClip { name = "click" };
	}

	static void MainMenu()
	{
		MainCamera(O("Main Camera", "MainCamera"));
		// Its unlock_ach logs each achievement whose PlayerPrefs flag is 1.
		O("PlayServices").AddComponent<PlayGamesAchievements>();
		GameObject menu = O("menu");
		var m = menu.AddComponent<main_menu>();
		m.ad_mob = menu.AddComponent<GoogleMobileAdsDemoScript>();
		m.car1 = O("car1");
		m.car2 = O("car2");
		m.car3 = O("car3");
		m.bus_select = Pad("bus_select", new Rect(390, 270, 500, 260));
		m.skin = Skin("menu_skin");

		m.bg = T("bg");
		m.play = S("play");
		m.playR = new Rect(553, 303, 173, 194);
		m.morefun = S("morefun");
		m.morefunR = new Rect(60, 680, 270, 70);
		m.info = S("info");
		m.infoR = new Rect(1210, 20, 50, 50);
		// Here the off and on textures are the active and focused backgrounds, and the normal
		// state is left bare.
		m.music = new GUIStyle("music") { active = new GUIStyleState { background = T("music_off") }, focused = new GUIStyleState { background = T("music_on") } };
		m.musicR = new Rect(1150, 660, 100, 100);
		m.info_tex = T("info_screen");

		m.xp = T("xp");
		m.xpR = new Rect(40, 30, 250, 70);
		m.xp_labelR = new Rect(60, 40, 210, 50);
		m.rank = T("rank");
		m.rankR = new Rect(990, 30, 250, 70);
		m.rank_labelR = new Rect(1010, 40, 210, 50);
		m.next = S("next");
		m.prev = S("prev");
		m.home = S("home");
		m.homeR = new Rect(20, 710, 250, 70);
		m.nextBtn = S("go");
		m.nextBtnR = new Rect(1010, 710, 250, 70);
		m.lock_tex = T("bus_lock");
		m.lock_texR = new Rect(590, 350, 100, 100);
		m.locked_label = new Rect(540, 460, 200, 40);

		m.bus_bg = T("bus_bg");
		m.level_box = S("level_box");
		m.level_box1 = S("level_box1");
		m.level_box2 = S("level_box2");
		m.level_box3 = S("level_box3");
		m.lock_tex1 = T("route_lock1");
		m.lock_tex2 = T("route_lock2");
		m.lock_tex3 = T("route_lock3");
		m.lock_tex4 = T("route_lock4");
		m.viewRect = new Rect(0, 230, 1280, 330);
		// The inner area is 24100 wide against the view's 1280 at the same height, so only its
		// width exceeds the view.
		m.insideViewRect = new Rect(0, 0, 24100, 330);
		m.loading_tex = T("loading");
		m.loadingTexture = T("spinner");
	}

	static void Level()
	{
		GameObject cam = O("Main Camera", "MainCamera");
		MainCamera(cam);
		var cameraControl = cam.AddComponent<CameraControl>();
		var cam1 = O("cam1", "cam1");
		// The second camera and its framed texture start off, and rear_viewR below reuses the same
		// rect, 416, 20, 447, 205.
		cam1.AddComponent<Camera>().enabled = false;
		GUITexture cam1_text = Pad("cam1_text", new Rect(416, 20, 447, 205));
		cam1_text.enabled = false;

		var buses = new CarControl[3];
		for (int i = 0; i < buses.Length; i++)
		{
			GameObject bus = O("bus" + (i + 1));
			// The three buses stand 20 apart along x, at 0, 20 and 40, all at z −40.
			bus.transform.position = new Vector3(20 * i, 0, -40);
			buses[i] = bus.AddComponent<CarControl>();
			bus.AddComponent<CarSettings>().hasExternalInput = true;
			bus.AddComponent<CarCameras>().CameraLookAtPoint = O("look_at", "Untagged", bus).transform;
			bus.AddComponent<Rigidbody>();
		}

		GUITexture accelerator = Pad("accelerator", new Rect(1060, 560, 120, 200));
		var acc = accelerator.gameObject.AddComponent<pressed_effect>();
		acc.is_acc = true;
		acc.normal_acc = T("accelerator");
		acc.pressed_acc = T("accelerator_pressed");
		GUITexture brake = Pad("brake", new Rect(900, 640, 120, 120));
		var brk = brake.gameObject.AddComponent<pressed_effect>();
		brk.is_brake = true;
		brk.normal_brake_image = T("brake");
		brk.pressed_brake_image = T("brake_pressed");

		GameObject circle = O("circle");
		circle.AddComponent<rotating_gui_wheel>().wheel = T("wheel");
		O("Player", "Player").AddComponent<game_controller>();
		O("city", "city");
		O("timebomb", "timebomb");

		// The tag "main" is how Session and game_controller find this CarMain. game_controller
		// reads this_level_xp through it when it starts.
		GameObject main = O("main", "main");
		var c = main.AddComponent<CarMain>();
		main.AddComponent<CarTelemetry>();
		c.Cars = buses;
		c.MainCamera = cameraControl;
		c.accelator = accelerator;
		c.brake1 = brake;
		c.cam1_text = cam1_text;
		c.circle = circle;
		c.guiSkin = Skin("level_gui_skin");
		c.skin = Skin("level_skin");
		c.gear = S("gear");
		c.@base = S("gear_base");
		c.baseR = new Rect(1130, 120, 81, 283);
		c.base_front = T("gear_knob");
		c.rear_view = T("rear_view");
		c.rear_viewR = new Rect(416, 20, 447, 205);
		c.pauseBtn = S("pause");
		c.pauseR = new Rect(1190, 10, 79, 62);
		c.pause_bg = T("pause_bg");
		c.pause_bgR = new Rect(310, 170, 661, 457);
		c.resumeBtn = S("resume");
		c.resumeBtnR = new Rect(515, 250, 250, 70);
		c.restartBtn = S("restart");
		c.restartBtnR = new Rect(515, 350, 250, 70);
		c.MenuBtn = S("menu");
		c.MenuBtnR = new Rect(515, 450, 250, 70);
		c.end_tex = T("end");
		c.end_fail_tex = T("end_fail");
		c.fail = T("fail");
		c.success = T("success");
		c.failR = new Rect(385, 60, 511, 57);
		c.rank_labelR = new Rect(440, 300, 400, 80);
		c.xp_labelR = new Rect(440, 420, 400, 100);
		c.tryagain = S("tryagain");
		// Try again and next share one rect.
		c.tryagainR = new Rect(1014, 683.5f, 250, 70);
		c.next = S("next");
		c.nextR = new Rect(1014, 683.5f, 250, 70);

		// Eight markers on a loop, 150 apart, with the traffic spawned at every other one.
		GameObject waypoints = O("waypoints");
		for (int i = 0; i < 8; i++)
		{
			// The trace for i = 0…7 gives side 0,1,2,2,2,1,0,0 and far 0,0,0,1,2,2,2,1. Scaled by
			// 150, that puts the markers on the edges of a 300×300 square, starting at (0, 0, 0).
			float side = i < 3 ? i : i < 5 ? 2 : i < 7 ? 6 - i : 0;
			float far = i < 3 ? 0 : i < 5 ? i - 2 : i < 7 ? 2 : 8 - i;
			O("marker" + i, "Untagged", waypoints).transform.position = new Vector3(150 * side, 0, 150 * far);
		}
		var spawn = waypoints.AddComponent<car_spawn>();
		// Spawns go at markers 0, 2, 4 and 6, the square's four corners.
		spawn.spawn_car_at = new[] { 0, 2, 4, 6 };
		spawn.cars = new[] { TrafficCar(1), TrafficCar(2), TrafficCar(3) };

		GameObject mine = O("mine_car");
		// The car starts 60 left of marker 0, outside the loop, and carAI_mine follows the same
		// markers.
		mine.transform.position = new Vector3(-60, 0, 0);
		mine.AddComponent<Rigidbody>();
		mine.AddComponent<carAI_mine>().waypointContainer = waypoints;
	}

	static GameObject TrafficCar(int n)
	{
		GameObject car = O("traffic_car" + n);
		car.AddComponent<Rigidbody>();
		car.AddComponent<Renderer>();
		var ai = car.AddComponent<carAI>();
		ai.FrontLeftWheel = O("wheel_fl", "Untagged", car).AddComponent<WheelCollider>();
		ai.FrontRightWheel = O("wheel_fr", "Untagged", car).AddComponent<WheelCollider>();
		// There are six ratios, and Session prints CurrentGear beside them.
		ai.GearRatio = new[] { 4.31f, 2.71f, 1.88f, 1.41f, 1.13f, 0.93f };
		ai.child_obj = O("body", "Untagged", car);
		// The traffic car's material texture, printed by Session as its paint, is taken from these
		// three.
		car.AddComponent<change_texture>().tex = new Texture[] { T("paint_red"), T("paint_blue"), T("paint_white") };
		// Prefab takes the car and its wheels and body out of the scene, so they get no frames
		// until car_spawn copies them.
		return Engine.Prefab(car);
	}
}
