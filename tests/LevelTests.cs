/*
 * Plays single levels through the shared Game base, which opens the menu, picks a level and runs
 * frames in 0.05 s steps. It then checks what the level scripts do to the boat, sharks, cameras,
 * timer, weather, saved progress and the ad log. Triggers are fired by sending OnTriggerEnter or
 * OnTriggerExit with a named object's collider. Ad effects are read by counting entries such as
 * "REWARDED RewardedAd" in AdManager.Shown. Prefs are cleared before each test, so any saved value
 * comes either from the test or from the code under test.
 */
using System.Collections.Generic;
using System.Linq;
using Facebook.Unity;
using Tapdaq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Game
{
	[Fact]
	public void LevelSetsUpFacebookRainVehicleSpawnAndTimeLimit()
	{
		// The counter is read through the class and is not reset between tests, so every check is
		// made relative to its value before the level starts.
		int activations = FB.activations;
		// Fog is turned off first, so the later check proves that the rainy level turned it on.
		RenderSettings.fog = false;
		StartLevel(3);
		Assert.Equal(activations + 1, FB.activations);
		// A pause must not count as an activation. Only the resume that follows adds one, giving
		// two in all: one at level start and one on resume.
		Manager.gameObject.SendMessage("OnApplicationPause", true);
		Assert.Equal(activations + 1, FB.activations);
		Manager.gameObject.SendMessage("OnApplicationPause", false);
		Assert.Equal(activations + 2, FB.activations);
		// Level 3 expects the rainy set-up: the rainy skybox at exposure 0.7, fog on and the
		// directional light dimmed to 0.4.
		Assert.Same(Manager.skyBoxRainy, RenderSettings.skybox);
		Assert.Equal(0.7f, RenderSettings.skybox.GetFloat("_Exposure"));
		Assert.True(RenderSettings.fog);
		Assert.Equal(0.4f, Manager.directionalLight.GetComponent<Light>().intensity);
		Assert.All(new[] { Manager.bicycle1, Manager.bicycle2, Manager.bicycle3 }, b => Assert.True(Shown(b.transform, 0)));
		// Levels, Position and Rotation are zero-based, so level 3 reads index 2.
		Assert.True(Manager.Levels[2].activeSelf);
		Assert.True(Manager.bicycle1.activeSelf);
		Assert.Same(Manager.bicycle1.transform, Manager.camSwitcher.GetComponent<camSwitcher>().cameraTarget);
		Assert.Equal(Manager.Position[2], Manager.bicycle1.transform.position);
		Assert.Equal(Manager.Rotation[2], Manager.bicycle1.transform.localEulerAngles);
		Assert.True(Manager.Timer.activeSelf);
		// The limit is read after the 0.2 s of set-up frames, so a 60 s limit may already have
		// dropped by up to 0.2.
		float limit = Manager.RealTime;
		Assert.InRange(limit, 59.8f, 60f);
		Run(1);
		// Run(1) is 20 frames of 0.05 s, so the limit must fall by exactly one second, to three
		// decimals.
		Assert.Equal(limit - 1, Manager.RealTime, 3);
	}

	[Fact]
	public void TimerCountsDownOnScreenAndEndsTheLevelOnceAtZero()
	{
		StartLevel(1);
		Timer timer = Manager.TimerObj.GetComponent<Timer>();
		// From 2:00.5, one second takes the seconds below zero, and the display must borrow a
		// minute to show 1:59.
		timer.minutes = 2;
		timer.seconds = 0.5f;
		Run(1);
		Assert.Equal("1:59", timer.GetComponent<Text>().text);
		// From 0:00.5 the clock runs out. The text must stop at 0:00 and the level must end once,
		// which shows as a single rewarded ad.
		timer.minutes = 0;
		timer.seconds = 0.5f;
		Run(1);
		Assert.Equal("0:00", timer.GetComponent<Text>().text);
		Assert.True(Handler.GameOver.activeSelf);
		Assert.Equal(1, Count("REWARDED RewardedAd"));
	}

	[Fact]
	public void BoatTurnsAndPushesForwardByFrameTimeButNotWhileTimeIsStopped()
	{
		StartLevel(1);
		Rigidbody body = Boat.Instance.GetComponent<Rigidbody>();
		// Full forward input over one 0.05 s frame is expected to give a z speed of 1000 × 0.05 =
		// 50.
		Input.SetAxis("Vertical", 1);
		Run(Step);
		Assert.Equal(1000 * Step, body.velocity.z, 3);
		Input.SetAxis("Vertical", 0);
		// Full left input is scaled by frame time in the same way, giving -50 about y.
		Input.SetAxis("Horizontal", -1);
		Run(Step);
		Assert.Equal(-1000 * Step, body.angularVelocity.y, 3);
		// With timeScale at 0 the frame time is zero, so pushing forward again must change neither
		// velocity nor position.
		Time.timeScale = 0;
		Vector3 position = body.transform.position;
		Vector3 velocity = body.velocity;
		Input.SetAxis("Vertical", 1);
		Run(Step);
		Assert.Equal(velocity, body.velocity);
		Assert.Equal(position, body.transform.position);
	}

	[Fact]
	public void ShotSharksCountOnceAndCompleteTheLevelOnceUnlockingTheNext()
	{
		// Saving 2 as the highest completed level makes level 2 the highest unlocked, so
		// completing it must raise the value to 3.
		PlayerPrefs.SetInt("BussLevelCompleted", 2);
		StartLevel(2);
		SharkHealth shark = FirstShark.GetComponentInChildren<SharkHealth>();
		// Die is called twice to show that a shark is counted only once.
		shark.Die();
		shark.Die();
		Assert.Equal("KnockBack", shark.GetComponent<Animator>().state);
		Assert.True(Shown(shark.transform, 1));
		Assert.False(FirstShark.enabled);
		Run(0.9f);
		Assert.Equal(0, Boat.Instance.toHunt);
		Run(0.2f);
		Assert.Equal("Sharks left: 1 / 3", Boat.Instance.huntingText.text);
		// Level 2 hunts three sharks. After two more kills and two seconds, the complete panel
		// must show, the unlocked level must become 3 and one rewarded ad must be logged.
		Named<PathFollow>("Shark2").GetComponentInChildren<SharkHealth>().Die();
		Named<PathFollow>("Shark3").GetComponentInChildren<SharkHealth>().Die();
		Run(2);
		Assert.True(Handler.LevelComplete.activeSelf);
		Assert.Equal(3, PlayerPrefs.GetInt("BussLevelCompleted"));
		Assert.Equal(1, Count("REWARDED RewardedAd"));
	}

	[Fact]
	public void SharkSwimsItsWaypointsInALoopAndBitesOnceALapNearTheBoat()
	{
		StartLevel(1);
		PathFollow shark = FirstShark;
		Animator animator = shark.GetComponentInChildren<Animator>();
		List<int> points = new List<int>();
		// Putting the boat on the shark places it within biting range from the first frame.
		Boat.Instance.transform.position = shark.transform.position;
		Run(Step);
		Assert.True(animator.enabled);
		Assert.Equal("SwimUp", animator.state);
		Run(1.6f);
		Assert.Equal("Bite", animator.state);
		// LastOrDefault gives 0 on an empty list, so a start at point 0 is not recorded. The loop
		// collects 1, 2 and 3 while the shark bites, then 0, where the new lap returns to SwimUp.
		while (points.Count < 4)
		{
			Run(Step);
			if (points.LastOrDefault() != shark.CurrentPoint)
			{
				points.Add(shark.CurrentPoint);
				Assert.Equal(points.Count < 4 ? "Bite" : "SwimUp", animator.state);
			}
		}
		Assert.Equal(new[] { 1, 2, 3, 0 }, points);
	}

	[Fact]
	public void DangerZoneShowsTheDangerTextWhileTheBoatIsInside()
	{
		StartLevel(11);
		Trigger(Boat.Instance.gameObject, "OnTriggerEnter", "DangerZone");
		Assert.True(Boat.Instance.dangerText.activeSelf);
		Trigger(Boat.Instance.gameObject, "OnTriggerExit", "DangerZone");
		Assert.False(Boat.Instance.dangerText.activeSelf);
	}

	[Fact]
	public void SharkAttackHoldsTheBoatOnPointBringsItsSharksAndEndsTheGame()
	{
		StartLevel(1);
		Boat boat = Boat.Instance;
		Transform children = boat.transform;
		Rigidbody body = boat.GetComponent<Rigidbody>();
		// Hitting the boundary snaps the boat to the object tagged Point, in both position and
		// rotation, and disables the boat script.
		Trigger(boat.gameObject, "OnTriggerEnter", "Trigger Boundary");
		Transform point = GameObject.FindGameObjectWithTag("Point").transform;
		Assert.Equal(point.position, boat.transform.position);
		Assert.Equal(point.eulerAngles, boat.transform.eulerAngles);
		Assert.False(boat.enabled);
		// Forward input during the hold must not move the boat: it stays kinematic with zero
		// velocity.
		Input.SetAxis("Vertical", 1);
		Run(1.5f);
		Assert.True(body.isKinematic);
		Assert.Equal(new Vector3(), body.velocity);
		// The timeline runs as follows. At 1.5 s child 0 is hidden, by 3.1 s children 0 and 6 are
		// shown, and game over appears only after a further 3 s.
		Assert.False(Shown(children, 0));
		Run(1.6f);
		Assert.True(Shown(children, 0) && Shown(children, 6));
		Assert.False(Handler.GameOver.activeSelf);
		Run(3);
		Assert.True(Handler.GameOver.activeSelf);
		boat.gameObject.SendMessage("OnTriggerEnter", children.GetChild(0).GetComponent<Collider>());
		Assert.False(Shown(children, 8) || Shown(children, 9));
		Assert.True(Shown(children.GetChild(0), 0) && Shown(children.GetChild(6), 0));
		Assert.True(Shown(children, 3) && Shown(children, 7));
	}

	[Fact]
	public void DestroyTriggerStopsTheCamerasAndGameOverHidesTheHudStopsTimeAndShowsARewardedAd()
	{
		StartLevel(1);
		// The boat entering DestroyTrigger stops both camera scripts. Game over is checked just
		// before 3 s (at 2.9 s) and just after (at 3.1 s).
		Trigger(GameObject.Find("DestroyTrigger"), "OnTriggerEnter", "Boat");
		Assert.False(Manager.camSwitcher.GetComponent<camSwitcher>().enabled);
		AroundCamera around = Object.FindObjectOfType<AroundCamera>();
		Assert.False(around.enabled);
		Run(2.9f);
		Assert.False(Handler.GameOver.activeSelf);
		Run(0.2f);
		Assert.True(Handler.GameOver.activeSelf);
		// Game over hides the map, the pause button, respawn and the timer, logs one rewarded ad
		// and leaves another ready.
		Assert.False(Handler.map.activeSelf || Handler.pauseButton.activeSelf || Handler.respawn.activeSelf || Handler.timer.activeSelf);
		Assert.Equal(1, Count("REWARDED RewardedAd"));
		Assert.True(AlratoAds.instance.IsRewardedAvailable());
		Run(0.5f);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void PauseHidesTheHudStopsTimeAndResumeBringsThemBack()
	{
		StartLevel(1);
		// StartLevel goes through PlayLevel, which already logs a video ad, so the pause ad is
		// counted from the current total.
		int videos = Count("VIDEO VideoAd");
		Input.Press("p");
		Run(Step);
		Assert.True(Handler.PausePanel.activeSelf);
		Assert.False(Handler.map.activeSelf || Handler.pauseButton.activeSelf || Handler.respawn.activeSelf || Handler.timer.activeSelf);
		Assert.Equal(videos + 1, Count("VIDEO VideoAd"));
		Run(0.6f);
		Assert.Equal(0, Time.timeScale);
		Handler.Resume();
		Assert.False(Handler.PausePanel.activeSelf);
		Assert.True(Handler.map.activeSelf && Handler.pauseButton.activeSelf && Handler.respawn.activeSelf && Handler.timer.activeSelf);
		Assert.Equal(1, Time.timeScale);
		// A second pause, resumed after 0.2 s, must still leave time running 0.6 s later. No stop
		// set off by the pause may land after Resume.
		Handler.PausePanelFunc();
		Run(0.2f);
		Handler.Resume();
		Run(0.6f);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void EndPointCompletesTheLevelWithStarsAndUnlocksTheNext()
	{
		StartLevel(1);
		// Reaching EndPoint with most of the time left gives 3 stars under LevelKey1, unlocks
		// level 2 and disables the scenario audio.
		Trigger(GameObject.Find("EndPoint"), "OnTriggerEnter", "Boat");
		Assert.True(Handler.LevelComplete.activeSelf);
		Assert.False(Handler.gameScenario.GetComponent<AudioSource>().enabled);
		Assert.Equal(3, PlayerPrefs.GetInt("LevelKey1"));
		Assert.Equal(2, PlayerPrefs.GetInt("BussLevelCompleted"));
		Run(0.5f);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void CamerasFollowTheBoatAndKeysSwitchTheViewAndSoundTheHorn()
	{
		StartLevel(1);
		Transform boat = Boat.Instance.transform;
		// The boat gets a fixed pose so each follower's target can be worked out. CameraFollow
		// copies the position, and the arrow ends at (5, 3, 7) with yaw 90.
		boat.position = new Vector3(5, 2, 7);
		boat.eulerAngles = new Vector3(0, 90, 0);
		Transform arrow = Object.FindObjectOfType<ArrowDirection>().transform;
		arrow.position = new Vector3(0, 3, 0);
		Object.FindObjectOfType<DestroyScript>().aroundCamera.SetActive(true);
		Transform smooth = Object.FindObjectOfType<SmoothCamera>().transform;
		Vector3 from = smooth.position;
		Run(Step);
		Assert.Equal(boat.position, Object.FindObjectOfType<CameraFollow>().transform.position);
		// SmoothCamera moves an eighth of the way to the boat plus (-10, 5, -6.5). From the origin
		// that is (-5, 7, 0.5) × 0.125 = (-0.625, 0.875, 0.0625).
		Assert.Equal(from + (boat.position + new Vector3(-10, 5, -6.5f) - from) * 0.125f, smooth.position);
		Assert.Equal(new Vector3(5, 3, 7), arrow.position);
		Assert.Equal(90, arrow.eulerAngles.y);
		Assert.Equal(GameObject.FindGameObjectWithTag("CamPoint").transform.position, Object.FindObjectOfType<AroundCamera>().transform.position);
		Transform switcher = Manager.camSwitcher.transform;
		Assert.Equal(Manager.bicycle1.transform.position, switcher.position);
		// The k key toggles between the switcher's first two children, and j plays the horn on the
		// LevelLogicHandling audio source.
		Input.Press("k");
		Run(Step);
		Assert.True(Shown(switcher, 1) && !Shown(switcher, 0));
		Input.Press("k");
		Run(Step);
		Assert.True(Shown(switcher, 0) && !Shown(switcher, 1));
		Input.Press("j");
		Run(Step);
		Assert.True(Object.FindObjectOfType<LevelLogicHandling>().GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void BackFromFirstPersonTurnsTheBoatSetUpBackOn()
	{
		StartLevel(1);
		Boat boat = Boat.Instance;
		GameObject[] firstPerson = { boat.RFPSCanvas, boat.FPSCamera, boat.FPSEffects, boat.FPSPlayer, boat.FPSWeapons, boat.VisibleBody, boat.ObjectPoolingManager, boat.NPCManager };
		GameObject[] boatView = { boat.MainCamera, boat.Canvas, boat.pauseButtonInBoatCanvas, boat.transform.GetChild(2).gameObject };
		// First-person objects are switched on and the boat view off by hand, which is the state
		// RFPSDeActive must reverse.
		firstPerson.ToList().ForEach(o => o.SetActive(true));
		boatView.ToList().ForEach(o => o.SetActive(false));
		boat.RFPSDeActive();
		Assert.All(firstPerson, o => Assert.False(o.activeSelf));
		Assert.All(boatView, o => Assert.True(o.activeSelf));
	}

	[Fact]
	public void WaterEffectsRiseFallAndAreCutWhileRevOrBrakeIsHeld()
	{
		StartLevel(1);
		Boat boat = Boat.Instance;
		EllipsoidParticleEmitter emitter = boat.waterEffect1.GetComponentInChildren<EllipsoidParticleEmitter>();
		// Each gradual activation raises maxEmission, kept within 1 to 300. Deactivation lowers
		// the second effect below the last raised value.
		boat.waterEffectGraduallyActive();
		float first = emitter.maxEmission;
		boat.waterEffectGraduallyActive();
		float second = emitter.maxEmission;
		Assert.InRange(first, 1, 300);
		Assert.InRange(second, first + 1, 300);
		boat.waterEffectGraduallyDeActive();
		Assert.InRange(boat.waterEffect2.GetComponentInChildren<EllipsoidParticleEmitter>().maxEmission, 1, second - 1);
		MobileControl rev = Named<MobileControl>("Button_rev");
		// Holding rev cuts emission to 0 on the next frame. 1.6 s after release, children 4 and 5
		// of the boat are hidden.
		rev.OnPointerDown(new PointerEventData());
		Run(Step);
		Assert.True(rev.pressing);
		Assert.Equal(0, emitter.maxEmission);
		rev.OnPointerUp(new PointerEventData());
		Assert.False(rev.pressing);
		Run(1.6f);
		Assert.False(Shown(boat.transform, 4) || Shown(boat.transform, 5));
		MobileControl brake = Named<MobileControl>("Brake");
		// Holding the brake cuts emission even right after an activation call. After release, the
		// next activation takes effect again.
		brake.OnPointerDown(new PointerEventData());
		boat.waterEffectGraduallyActive();
		Run(Step);
		Assert.Equal(0, emitter.maxEmission);
		brake.OnPointerUp(new PointerEventData());
		boat.waterEffectGraduallyActive();
		Run(Step);
		Assert.True(emitter.maxEmission > 0);
	}

	[Fact]
	public void AdsLoadAndShowAsTheSdkReportsThem()
	{
		AlratoAds ads = AlratoAds.instance;
		ads.LoadInterOnStart();
		ads.ShowIntertitial();
		ads.LoadBanner();
		ads.ShowBanner();
		// Nothing shows before the config arrives. DeliverConfig then shows the interstitial and
		// the banner that were asked for earlier.
		Assert.Empty(AdManager.Shown);
		AdManager.DeliverConfig();
		Assert.Equal(1, Count("INTERSTITIAL bootup"));
		Assert.Equal(1, Count("BANNER TopCenter"));
		// A video ad shows only once per load: two shows log one entry, and a new load allows a
		// second.
		ads.ShowVideoAd();
		ads.ShowVideoAd();
		Assert.Equal(1, Count("VIDEO VideoAd"));
		ads.LoadVideoAd();
		ads.ShowVideoAd();
		Assert.Equal(2, Count("VIDEO VideoAd"));
		// Rewarded availability follows loading: it is true after a load and false after a show,
		// and a show with nothing loaded logs nothing.
		Assert.False(ads.IsRewardedAvailable());
		ads.LoadRewardedVideoAd();
		Assert.True(ads.IsRewardedAvailable());
		ads.ShowRewardedVideoAd();
		Assert.False(ads.IsRewardedAvailable());
		ads.ShowRewardedVideoAd();
		Assert.Equal(1, Count("REWARDED RewardedAd"));
	}
}
