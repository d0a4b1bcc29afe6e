/*
 * Checks the edge values of the level rules: sharks to hunt per level, which completion unlocks
 * the next level, star thresholds, vehicle bands, weather, time limits, and the level 2 shark
 * attack.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class RuleTests : Game
{
	[Fact]
	public void HuntTargetFollowsTheLevelAndOnlyTheHighestUnlockedLevelUnlocksTheNext()
	{
		// Levels 1 and 2 hunt 2 and 3, levels 5 and 6 hunt 4 and 5, and levels 10 and 11 both hunt
		// 6.
		foreach (var (level, target) in new[] { (1, 2), (2, 3), (5, 4), (6, 5), (10, 6), (11, 6) })
		{
			StartLevel(level);
			Assert.Equal(target, Boat.totalhunt);
		}
		// With prefs cleared, loading the level directly must leave the static totalhunt
		// unchanged.
		Boat.totalhunt = 7;
		PlayerPrefs.DeleteAll();
		SceneManager.LoadScene("Level");
		Run(0.2f);
		Assert.Equal(7, Boat.totalhunt);
		// Finishing level 2 while 4 is saved, through both completion paths, must keep 4, since
		// only the highest unlocked level raises it.
		PlayerPrefs.SetInt("BussLevelCompleted", 4);
		StartLevel(2);
		Boat.Instance.LevelCompleteFunc();
		Object.FindObjectOfType<LevelComplete>().LevelCompleteFunc();
		Assert.Equal(4, PlayerPrefs.GetInt("BussLevelCompleted"));
	}

	[Fact]
	public void StarsFollowTheTimeLeftAtTheirBounds()
	{
		StartLevel(1);
		// Time left below 10 s gives 1 star, 10 up to below 20 gives 2, and 20 or more gives 3.
		foreach (var (left, stars) in new[] { (9.9f, 1), (10f, 2), (19.9f, 2), (20f, 3) })
		{
			Manager.RealTime = left;
			Handler.LevelCompleteFunc();
			Assert.Equal(stars, PlayerPrefs.GetInt("LevelKey1"));
		}
	}

	[Fact]
	public void VehicleBandsWeatherAndTimeLimitsChangeAtTheirEdges()
	{
		// Vehicle 1 is used up to level 6, vehicle 2 from 7 to 13 and vehicle 3 from 14. Rain
		// lasts through level 18, level 5 allows 100 s, and level 21 has no level object, no timer
		// and a negative time.
		foreach (var (level, vehicle) in new[] { (6, 0), (7, 1), (13, 1), (14, 2) })
		{
			StartLevel(level);
			GameObject chosen = new[] { Manager.bicycle1, Manager.bicycle2, Manager.bicycle3 }[vehicle];
			Assert.Same(chosen.transform, Manager.camSwitcher.GetComponent<camSwitcher>().cameraTarget);
		}
		StartLevel(18);
		Assert.Same(Manager.skyBoxRainy, RenderSettings.skybox);
		StartLevel(19);
		Assert.Same(Manager.skyBoxSunny, RenderSettings.skybox);
		Assert.Equal(1, RenderSettings.skybox.GetFloat("_Exposure"));
		StartLevel(5);
		Assert.InRange(Manager.RealTime, 99.8f, 100);
		StartLevel(21);
		Assert.False(Manager.Levels.Any(l => l.activeSelf) || Manager.Timer.activeSelf);
		Assert.True(Manager.RealTime < 0);
		Handler.PausePanelFunc();
		Handler.Resume();
		Assert.False(Manager.Timer.activeSelf);
	}

	[Fact]
	public void SharkAttackInLevelsTwoToEightBringsTheThirdSharkAndAnyTriggerDropsChildrenEightAndNine()
	{
		StartLevel(2);
		Transform boat = Boat.Instance.transform;
		Trigger(boat.gameObject, "OnTriggerEnter", "DangerZone");
		// Entering the DangerZone alone already hides children 8 and 9.
		Assert.False(Shown(boat, 8) || Shown(boat, 9));
		Trigger(boat.gameObject, "OnTriggerEnter", "Trigger Boundary");
		Run(3.1f);
		// In level 2 the attack shows child 10 instead of children 0 and 6, and child 10's
		// collider then hides child 2 and shows child 11.
		Assert.True(Shown(boat, 10));
		Assert.False(Shown(boat, 0) || Shown(boat, 6));
		boat.gameObject.SendMessage("OnTriggerEnter", boat.GetChild(10).GetComponent<Collider>());
		Assert.False(Shown(boat, 2));
		Assert.True(Shown(boat.GetChild(10), 0) && Shown(boat, 11));
	}
}
