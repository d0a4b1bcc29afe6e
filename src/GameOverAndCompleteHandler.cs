/*
 * Singleton for the in-game end and pause panels. GameOverFunc, PausePanelFunc and
 * LevelCompleteFunc each hide the map, pause and respawn buttons, show their panel, play an ad and
 * freeze time half a second later through StopTime; Resume undoes the pause. Start loads the ads
 * and caches the LevelManager and level number, which LevelCompleteFunc uses to save a star rating
 * per level in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameOverAndCompleteHandler : MonoBehaviour 
{
	public GameObject GameOver;
	public GameObject PausePanel;
	public GameObject LevelComplete;
	public GameObject PermissionPanelForMoreApps;
	public static GameOverAndCompleteHandler Instance;
	public GameObject timer;
	public GameObject pauseButton;
	public GameObject map;
	public GameObject respawn;
	public GameObject gameScenario;

	bool InDangerZone;
	/// <summary>
	/// Start resets it to false and LevelCompleteFunc sets it to true; being static, it can be read
	/// without the instance.
	/// </summary>
	public static bool levelComp;

	//declaring as how many stars will be get
	int stars;
	LevelManager levelManager;
	//here declating ref of player prefs
	int level;

	void Start () 
	{
		AudioListener.volume = PlayerPrefs.GetFloat ("Volume", 0.5f);
		levelComp = false;
		Instance = this;
		AlratoAds.instance.LoadVideoAd ();
		AlratoAds.instance.LoadIntertisial ();
		AlratoAds.instance.LoadRewardedVideoAd ();

		//getting val from script attached on level complete,,
		levelManager = FindObjectOfType<LevelManager>();
		level = PlayerPrefs.GetInt ("Level");
	}
	void Update () 
	{
		// The pause button is polled through CF2Input rather than Unity's Input.
		if(ControlFreak2.CF2Input.GetButtonDown("p"))
		{
			PausePanelFunc ();
		}
	}

	public void GameOverFunc()
	{
		map.SetActive (false);
		pauseButton.SetActive (false);
		respawn.SetActive (false);
		timer.gameObject.SetActive (false);
		// The freeze comes 0.5 s later; Resume cancels a pending StopTime so an early resume isn't
		// frozen afterwards.
		Invoke ("StopTime", 0.5f);
		GameOver.gameObject.SetActive (true);
		showAdRewarded ();
	}

	public void PausePanelFunc()
	{
		respawn.SetActive (false);
		map.SetActive (false);
		pauseButton.SetActive (false);
		timer.gameObject.SetActive (false);
		Invoke ("StopTime", 0.5f);
		PausePanel.gameObject.SetActive (true);
		showAd();
	}

	public void LevelCompleteFunc()
	{
		gameScenario.GetComponent<AudioSource> ().enabled = false;
		respawn.SetActive (false);
		map.SetActive (false);
		pauseButton.SetActive (false);
		LevelComplete.gameObject.SetActive (true);
		showAdRewarded ();
		levelComp = true;
		Invoke ("StopTime", 0.5f);

		//Statring work of making start String Keys and gettting value of stars on the basis of time

		if(levelManager.RealTime < 10)
		{
			stars = 1;
		}
		else if(levelManager.RealTime>=10 && levelManager.RealTime<20)
		{
			stars = 2;
		}
		else if(levelManager.RealTime >= 20)
		{
			stars = 3;
		}
		//adding key with plain text of the level number,,
		//for assessing key of playerpreferences;
		string starsLevelKey = "LevelKey" + level;
		//saving value in playerprefs
		PlayerPrefs.SetInt (starsLevelKey, stars);
	}

	void StopTime()
	{
		Time.timeScale = 0;
	}
	public void PermissionPanelForMoreAppsFunc()
	{
		PermissionPanelForMoreApps.SetActive (true);
	}

	public void RejectedPermissionPanelForMoreAppsFunc()
	{
		PermissionPanelForMoreApps.SetActive (false);
	}
	public void Resume()
	{
		respawn.SetActive (true);
		map.SetActive (true);
		pauseButton.SetActive (true);
		// The timer is shown again only for levels below 21.
		if(PlayerPrefs.GetInt("Level") < 21)
		{
			timer.gameObject.SetActive (true);
		}
		CancelInvoke ("StopTime");
		Time.timeScale = 1;
		GameOverAndCompleteHandler.Instance.PausePanel.gameObject.SetActive (false);
	}

	void showAd()
	{
		AlratoAds.instance.ShowVideoAd ();
		AlratoAds.instance.LoadVideoAd ();
	}

	void showAdRewarded()
	{
		AlratoAds.instance.ShowRewardedVideoAd ();
		AlratoAds.instance.LoadRewardedVideoAd ();

	}
}
