/*
 * Main-menu controller: Start opens the main menu or level selection depending on the static
 * levelPanelOn flag, restores the saved volume and quality, and preloads a video ad. The slider
 * drives AudioListener.volume every frame, while the sound toggle and settingsClose change and
 * save it. PlayLevel stores the chosen level and bus in PlayerPrefs, where Boat reads "Level";
 * nextBus and PrevBus cycle the bus index, and the quality toggles save and apply a quality level.
 */
using UnityEngine;
using UnityEngine.UI;

public class CanvasPanelHandler : MonoBehaviour
{
    public GameObject MainMenu;

	public GameObject LevelSelection;
	public GameObject loadingPanel;
	public GameObject settingPanel;
	public GameObject PermissionPanelForMoreApps;

	public static CanvasPanelHandler Instance;
	public Toggle soundToggle;
	public Sprite toggleOn;
	public Sprite toggleoff;
	/// <summary>
	/// Static, so it keeps its value across scene loads; ButtonScript sets it before loading the
	/// menu scene.
	/// </summary>
	public static bool levelPanelOn;
	public static bool mute;
	public Slider soundSlider;

	private Color32 selectedColor;
	private Color32 unSelectedColor;
	int selectedBus;


	//quality buttons
	public Toggle Fastest_Togle;
	public Toggle Good_Togle;
	public Toggle Fantastic_Togle;

    void Start () 
	{
		Instance = this;
		Time.timeScale = 1;

		//activating level if respawn true
		if(!levelPanelOn)
		{
			MainMenu.gameObject.SetActive (true);
		}
		else
		{
			LevelSelection.gameObject.SetActive (true);
		}

		//deciding Colors
		selectedColor = new Color32 (255,180,0,255);
		unSelectedColor = new Color32 (255,255,255,255);
		selectedBus = 1;
		// 0.5 is the default when no volume has been saved.
		AudioListener.volume = PlayerPrefs.GetFloat ("Volume", 0.5f);
		soundSlider.value = PlayerPrefs.GetFloat ("Volume", 0.5f);



		// "Fastest" maps to quality 0 and "Fantastic" to 5; anything else, including no saved
		// value, gives 3.
		if(PlayerPrefs.GetString("Quality") == "Fastest")
		{
			Fastest_Togle.isOn = true;
			QualitySettings.SetQualityLevel (0, true);
		}
		else if(PlayerPrefs.GetString("Quality") == "Fantastic")
		{
			Fantastic_Togle.isOn = true;
			QualitySettings.SetQualityLevel (5, true);
		}
		else
		{
			Good_Togle.isOn = true;
			QualitySettings.SetQualityLevel (3, true);
		}
		AlratoAds.instance.LoadVideoAd ();
	}
	void Update()
	{
		// Because the slider is applied every frame, OnSoundToggle's slider change takes effect on
		// the next frame; the value is saved only by settingsClose.
		AudioListener.volume = soundSlider.value;
	}

	//play level func()
	public void PlayLevel(int n)
	{
		// Only stores the choice, swaps to the loading panel and plays an ad.
		PlayerPrefs.SetInt ("Level", n);
		PlayerPrefs.SetInt ("BusSelected", selectedBus);
		LevelSelection.SetActive (false);
		loadingPanel.SetActive (true);
		AlratoAds.instance.ShowVideoAd ();
		AlratoAds.instance.LoadVideoAd ();
	}

	public void mainMenu()
	{
		LevelSelection.SetActive (false);
		loadingPanel.SetActive (false);
		MainMenu.SetActive (true);
	}

	public void settings()
	{
		settingPanel.SetActive (true);
	}
	public void settingsClose()
	{
		PlayerPrefs.SetFloat ("Volume", soundSlider.value);
		settingPanel.SetActive (false);
	}

	public void OnSoundToggle(bool value)
	{
		if (value) 
		{
			soundToggle.GetComponentInChildren<Image> ().sprite = toggleOn;
			soundSlider.value = 1;
			mute = false;
		} 
		else 
		{
			soundToggle.GetComponentInChildren<Image> ().sprite = toggleoff;
			soundSlider.value = 0;
			mute = true;
		}
	}

	/// <summary>
	/// selectedBus cycles through 1 to 3 and wraps: 3 goes to 1, and in PrevBus 1 goes to 3.
	/// </summary>
	public void nextBus()
	{

		if(selectedBus < 3)
			selectedBus++;
		else
			selectedBus = 1;
	}

	public void PrevBus()
	{

		if(selectedBus > 1)
			selectedBus--;
		else
			selectedBus = 3;
	}

	public void PermissionPanelForMoreAppsFunc()
	{
		PermissionPanelForMoreApps.SetActive (true);
	}

	public void RejectedPermissionPanelForMoreAppsFunc()
	{
		PermissionPanelForMoreApps.SetActive (false);
	}

	public void fastet(bool value)
	{
		// Only a toggle turning on saves and applies its level; turning off does nothing.
		if (value) 
		{			
			PlayerPrefs.SetString("Quality", "Fastest");
			QualitySettings.SetQualityLevel (0, true);
		}
	}
	public void Good(bool value)
	{
		if (value) 
		{
			
			PlayerPrefs.SetString("Quality", "Good");
			QualitySettings.SetQualityLevel (3, true);
		}
	}
	public void Fantastic(bool value)
	{
		if (value) 
		{
			
			PlayerPrefs.SetString("Quality", "Fantastic");
			QualitySettings.SetQualityLevel (5, true);
		}
	}
}
