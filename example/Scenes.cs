// The host's part of the game's two Unity scenes: each is built in code from the game's own scripts
// and wired as the scene wires them. Blank objects stand for art: no meshes, textures or sounds.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
	public static void Register()
	{
		// LoadScene runs the builder stored under exactly the name it is given, so these two keys
		// must match the scene names that Program loads.
		SceneManager.sceneBuilders["MainMenu"] = MainMenu;
		SceneManager.sceneBuilders["Level"] = Level;
	}

	/// <summary>
	/// Make sets the parent first and the active flag second. A child made under an inactive parent
	/// stays inactive in the hierarchy, whatever its own flag says. Components added after Make are
	/// not woken at once: their Awake and OnEnable wait for the next PlayerLoop.RunFrame, so every
	/// field this builder assigns is in place before they run.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		GameObject gameObject = new GameObject (name);
		gameObject.transform.SetParent (parent == null ? null : parent.transform);
		gameObject.SetActive (active);
		return gameObject;
	}

	static void MainMenu()
	{
		// The ads object keeps itself across scenes, so only the first menu makes it.
		if (Object.FindObjectOfType<AlratoAds> () == null)
		{
			Make ("Ads").AddComponent<AlratoAds> ();
		}
		GameObject canvas = Make ("Canvas");
		CanvasPanelHandler panels = canvas.AddComponent<CanvasPanelHandler> ();
		canvas.AddComponent<ButtonScript> ();
		// Only MainMenu starts active. FindObjectsOfType skips objects that are inactive in the
		// hierarchy, so the scripts under the other panels stay unseen until their panel is shown.
		panels.MainMenu = Make ("MainMenu", canvas);
		panels.LevelSelection = Make ("LevelSelection", canvas, false);
		panels.loadingPanel = Make ("LoadingPanel", canvas, false);
		panels.settingPanel = Make ("SettingPanel", canvas, false);
		panels.PermissionPanelForMoreApps = Make ("PermissionPanelForMoreApps", canvas, false);

		GameObject sound = Make ("SoundToggle", panels.settingPanel);
		panels.soundToggle = sound.AddComponent<Toggle> ();
		Make ("Icon", sound).AddComponent<Image> ();
		panels.toggleOn = new Sprite { name = "toggleOn" };
		panels.toggleoff = new Sprite { name = "toggleoff" };
		panels.soundSlider = Make ("VolumeSlider", panels.settingPanel).AddComponent<Slider> ();
		panels.Fastest_Togle = Make ("Fastest", panels.settingPanel).AddComponent<Toggle> ();
		panels.Good_Togle = Make ("Good", panels.settingPanel).AddComponent<Toggle> ();
		panels.Fantastic_Togle = Make ("Fantastic", panels.settingPanel).AddComponent<Toggle> ();

		// The icons carry levels 1 to 20. Program looks each one up by its level, so asking it to
		// play more than 20 levels finds no icon.
		for (int level = 1; level <= 20; level++)
		{
			GameObject icon = Make ("Level" + level, panels.LevelSelection);
			icon.AddComponent<LevelIconController> ().level = level;
			icon.AddComponent<Button> ();
			// Lock starts shown, and Stars and Number start hidden.
			Make ("Lock", icon);
			Make ("Stars", icon, false);
			Make ("Number", icon, false);
		}
	}

	static void Level()
	{
		// The boat comes first: its Start sets Boat.Instance, which the buttons' Start reads.
		GameObject boatObject = Make ("Boat");
		// The boat's body is not kinematic, so each RunFrame moves it by its velocity.
		boatObject.AddComponent<Rigidbody> ();
		boatObject.AddComponent<Collider> ();
		Boat boat = boatObject.AddComponent<Boat> ();
		// Of the twelve children, the rules below leave six active: indices 1, 2, 4, 5, 8 and 9.
		for (int i = 0; i < 12; i++)
		{
			// 0, 6 and 10 are the attacking sharks; 3, 7 and 11 appear when one touches the boat.
			bool shark = i == 0 || i == 6 || i == 10;
			GameObject child = Make ("BoatChild" + i, boatObject, !shark && i != 3 && i != 7 && i != 11);
			if (shark)
			{
				// Each tagged shark child gets its own collider and an inactive particle child.
				child.tag = "AttackingShark";
				child.AddComponent<Collider> ();
				Make ("SharkParticles", child, false);
			}
		}
		// Each water effect holds its emitter on a child, not on itself.
		boat.waterEffect1 = Make ("WaterEffect1");
		Make ("Emitter", boat.waterEffect1).AddComponent<EllipsoidParticleEmitter> ();
		boat.waterEffect2 = Make ("WaterEffect2");
		Make ("Emitter", boat.waterEffect2).AddComponent<EllipsoidParticleEmitter> ();
		boat.MainCamera = Make ("MainCamera");
		boat.MainCamera.AddComponent<CameraFollow> ().Target = boatObject.transform;
		boat.Canvas = Make ("BoatCanvas");
		boat.Hunting = Make ("Hunting", boat.Canvas);
		boat.huntingText = boat.Hunting.AddComponent<Text> ();
		boat.dangerText = Make ("DangerText", boat.Canvas, false);
		boat.pauseButtonInBoatCanvas = Make ("PauseButton", boat.Canvas);
		// The first-person objects all start as inactive root objects.
		boat.RFPSCanvas = Make ("RFPSCanvas", null, false);
		boat.FPSCamera = Make ("FPSCamera", null, false);
		boat.FPSEffects = Make ("FPSEffects", null, false);
		boat.FPSPlayer = Make ("FPSPlayer", null, false);
		boat.FPSWeapons = Make ("FPSWeapons", null, false);
		boat.VisibleBody = Make ("VisibleBody", null, false);
		boat.ObjectPoolingManager = Make ("ObjectPoolingManager", null, false);
		boat.NPCManager = Make ("NPCManager", null, false);
		// Each control sits under the active boat canvas. GameObject.Find only sees active
		// objects, so the lookup below finds this Gas.
		foreach (string button in new[] { "Button_rev", "Gas", "Brake", "Right", "Left", "Handbrake", "FPSActive" })
		{
			Make (button, boat.Canvas).AddComponent<MobileControl> ();
		}
		boat.Gas = GameObject.Find ("Gas");
		boat.dangerZone = Make ("DangerZone");
		boat.dangerZone.AddComponent<Collider> ();
		boat.dangerZone.AddComponent<DangerZone> ();
		Make ("Trigger Boundary").AddComponent<Collider> ();
		GameObject point = Make ("Point");
		point.tag = "Point";
		// Point stands 40 units behind the origin, turned 180 degrees about y.
		point.transform.position = new Vector3 (0, 0, -40);
		point.transform.eulerAngles = new Vector3 (0, 180, 0);
		GameObject camPoint = Make ("CamPoint");
		camPoint.tag = "CamPoint";
		camPoint.transform.position = new Vector3 (0, 30, -30);
		Make ("SmoothCamera").AddComponent<SmoothCamera> ().lookAt = boatObject.transform;
		Make ("Arrow").AddComponent<ArrowDirection> ();

		LevelManager manager = Make ("LevelManager").AddComponent<LevelManager> ();
		manager.Levels = new GameObject[20];
		manager.Position = new Vector3[20];
		manager.Rotation = new Vector3[20];
		// Level n sits at index n - 1. Level 3, for example, uses index 2, so it is placed at
		// (200, 0, 10) with a yaw of 30 degrees.
		for (int i = 0; i < 20; i++)
		{
			manager.Levels[i] = Make ("Level" + (i + 1), null, false);
			manager.Position[i] = new Vector3 (100 * i, 0, 10);
			manager.Rotation[i] = new Vector3 (0, 15 * i, 0);
		}
		manager.skyBoxRainy = new Material { name = "RainySkybox" };
		manager.skyBoxSunny = new Material { name = "SunnySkybox" };
		manager.camSwitcher = Make ("CamSwitcher");
		manager.camSwitcher.AddComponent<camSwitcher> ();
		// BoatCamera starts shown and TopCamera hidden. SwitchCamera steps its index from 0 to 1
		// over these two children, so its first call shows TopCamera.
		Make ("BoatCamera", manager.camSwitcher);
		Make ("TopCamera", manager.camSwitcher, false);
		// The same three inactive objects, each with a hidden Rain child, are handed to both
		// LevelManager and LevelLogicHandling.
		GameObject[] vehicles = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			vehicles[i] = Make ("Bicycle" + (i + 1), null, false);
			vehicles[i].tag = "Bicycle";
			Make ("Rain", vehicles[i], false);
		}
		manager.bicycle1 = vehicles[0];
		manager.bicycle2 = vehicles[1];
		manager.bicycle3 = vehicles[2];
		// TimerObj is active itself but inactive in the hierarchy while Timer is hidden. Its Timer
		// script only counts once Timer is activated, and its Text is what Program prints.
		manager.Timer = Make ("Timer", null, false);
		manager.TimerObj = Make ("TimerObj", manager.Timer);
		manager.TimerObj.AddComponent<Timer> ();
		manager.TimerObj.AddComponent<Text> ();
		manager.directionalLight = Make ("DirectionalLight");
		manager.directionalLight.AddComponent<Light> ();

		GameObject logicObject = Make ("LevelLogic");
		logicObject.AddComponent<AudioSource> ();
		LevelLogicHandling logic = logicObject.AddComponent<LevelLogicHandling> ();
		logic.bicycle1 = vehicles[0];
		logic.bicycle2 = vehicles[1];
		logic.bicycle3 = vehicles[2];
		logic.camSwitcher = manager.camSwitcher.transform;

		GameOverAndCompleteHandler handler = Make ("GameManager").AddComponent<GameOverAndCompleteHandler> ();
		// These panels start hidden; Program runs frames until GameOver or LevelComplete is shown.
		handler.GameOver = Make ("GameOver", null, false);
		handler.PausePanel = Make ("PausePanel", null, false);
		handler.LevelComplete = Make ("LevelCompletePanel", null, false);
		handler.PermissionPanelForMoreApps = Make ("PermissionPanelForMoreApps", null, false);
		handler.timer = manager.Timer;
		handler.pauseButton = boat.pauseButtonInBoatCanvas;
		handler.map = Make ("Map");
		handler.respawn = Make ("Respawn");
		handler.gameScenario = Make ("GameScenario");
		handler.gameScenario.AddComponent<AudioSource> ();
		Make ("LevelComplete").AddComponent<LevelComplete> ();
		GameObject endPoint = Make ("EndPoint");
		endPoint.AddComponent<Collider> ();
		endPoint.AddComponent<EndPoint> ();
		GameObject destroyTrigger = Make ("DestroyTrigger");
		destroyTrigger.AddComponent<Collider> ();
		DestroyScript destroy = destroyTrigger.AddComponent<DestroyScript> ();
		destroy.backCamera = Make ("BackCamera");
		// AroundCamera starts hidden, while BackCamera is shown.
		destroy.aroundCamera = Make ("AroundCamera", null, false);
		destroy.aroundCamera.AddComponent<AroundCamera> ();
		Make ("LevelButtons").AddComponent<ButtonScript> ();

		for (int s = 0; s < 6; s++)
		{
			// Each shark swims a square of side 4, far from the boat's start.
			GameObject shark = Make ("Shark" + (s + 1));
			// The sharks stand 20 apart along x, from (40, 0, 40) for the first to (140, 0, 40)
			// for the sixth.
			shark.transform.position = new Vector3 (40 + 20 * s, 0, 40);
			PathFollow follow = shark.AddComponent<PathFollow> ();
			follow.Path = new Transform[4];
			for (int w = 0; w < 4; w++)
			{
				follow.Path[w] = Make ("Waypoint").transform;
				// Waypoints 0 to 3 add (4,0,0), (4,0,4), (0,0,4) and (0,0,0). For Shark1 that
				// gives (44,0,40), (44,0,44), (40,0,44) and (40,0,40).
				follow.Path[w].position = shark.transform.position + new Vector3 (w < 2 ? 4 : 0, 0, w == 1 || w == 2 ? 4 : 0);
			}
			GameObject body = Make ("SharkBody", shark);
			body.AddComponent<SharkHealth> ();
			// The Animator is disabled and the body kinematic, so RunFrame's movement step leaves
			// the shark body where it is.
			body.AddComponent<Animator> ().enabled = false;
			body.AddComponent<Rigidbody> ().isKinematic = true;
			Make ("Mesh", body);
			Make ("Blood", body, false);
		}
	}
}
