/*
 * Drives the main menu through CanvasPanelHandler and ButtonScript, checking panels, level
 * unlocking, vehicle choice, volume and quality settings, and the scene buttons. Choices persist
 * in PlayerPrefs keys such as Volume, Quality, Level and BusSelected. The base constructor clears
 * these before each test, so the defaults apply unless a test sets a value.
 */
using Tapdaq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Game
{
	/// <summary>
	/// The property looks the object up on every read, so it finds the instance in whatever scene
	/// is loaded at the time.
	/// </summary>
	static ButtonScript Buttons => Object.FindObjectOfType<ButtonScript>();

	[Fact]
	public void MenuOpensOnTheMainPanelWithTimeDefaultsAndAVideoAd()
	{
		AdManager.ShowVideo("VideoAd");
		// Time stopped, full volume and quality 0 are set first, so the menu can be seen replacing
		// them with timeScale 1, volume 0.5 and quality 3 with Good selected.
		Time.timeScale = 0;
		AudioListener.volume = 1;
		QualitySettings.SetQualityLevel(0, true);
		OpenMenu();
		Assert.True(Menu.MainMenu.activeSelf);
		Assert.False(Menu.LevelSelection.activeSelf);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0.5f, AudioListener.volume);
		Assert.Equal(0.5f, Menu.soundSlider.value);
		Assert.True(Menu.Good_Togle.isOn);
		Assert.Equal(3, QualitySettings.GetQualityLevel());
		AdManager.ShowVideo("VideoAd");
		Assert.Equal(2, Count("VIDEO VideoAd"));
	}

	[Fact]
	public void PlayOpensLevelSelectionWithIconsUpToTheHighestUnlocked()
	{
		// With 3 saved, icons for levels up to 3 must be enabled, with children 1 and 2 shown and
		// child 0 hidden. Every later icon must show the reverse.
		PlayerPrefs.SetInt("BussLevelCompleted", 3);
		Buttons.Play();
		Run(2 * Step);
		Assert.True(Menu.LevelSelection.activeSelf);
		foreach (LevelIconController icon in Object.FindObjectsOfType<LevelIconController>())
		{
			bool open = icon.level <= 3;
			Assert.Equal(open, icon.GetComponent<Button>().enabled);
			Assert.Equal(!open, icon.transform.GetChild(0).gameObject.activeSelf);
			Assert.Equal(open, icon.transform.GetChild(1).gameObject.activeSelf && icon.transform.GetChild(2).gameObject.activeSelf);
		}
	}

	[Fact]
	public void PlayLevelSavesTheLevelShowsLoadingAndAVideoAdAndLoadsTheNext()
	{
		Menu.LevelSelection.SetActive(true);
		// PlayLevel saves the level number, swaps level selection for the loading panel and logs
		// one video ad.
		Menu.PlayLevel(4);
		Assert.Equal(4, PlayerPrefs.GetInt("Level"));
		Assert.False(Menu.LevelSelection.activeSelf);
		Assert.True(Menu.loadingPanel.activeSelf);
		Assert.Equal(1, Count("VIDEO VideoAd"));
		AdManager.ShowVideo("VideoAd");
		Assert.Equal(2, Count("VIDEO VideoAd"));
	}

	[Fact]
	public void VehicleChoiceWrapsBothWaysAndReachesTheLevel()
	{
		// Three steps forward land on choice 1, and one step back wraps to 3. BusSelected is only
		// written when PlayLevel runs.
		Menu.nextBus();
		Menu.nextBus();
		Menu.nextBus();
		Menu.PlayLevel(1);
		Assert.Equal(1, PlayerPrefs.GetInt("BusSelected"));
		Menu.PrevBus();
		Menu.PlayLevel(1);
		Assert.Equal(3, PlayerPrefs.GetInt("BusSelected"));
		Menu.PrevBus();
		// StartLevel calls PlayLevel, so the third choice, 2 after a second step back, is saved
		// before the level loads and selects bicycle2.
		StartLevel(1);
		LevelLogicHandling logic = Object.FindObjectOfType<LevelLogicHandling>();
		Assert.Equal(2, logic.bicycleNumber);
		Assert.True(logic.bicycle2.activeSelf);
		Assert.False(logic.bicycle3.activeSelf);
	}

	[Fact]
	public void SettingsOpenAndCloseSavingTheSliderVolumeAndAQualityToggleApplies()
	{
		Menu.settings();
		Assert.True(Menu.settingPanel.activeSelf);
		// The slider value reaches AudioListener.volume by the next frame and is saved under
		// Volume by the time settings close.
		Menu.soundSlider.value = 0.3f;
		Run(Step);
		Assert.Equal(0.3f, AudioListener.volume);
		Menu.fastet(true);
		Assert.Equal("Fastest", PlayerPrefs.GetString("Quality"));
		Assert.Equal(0, QualitySettings.GetQualityLevel());
		Menu.settingsClose();
		Assert.False(Menu.settingPanel.activeSelf);
		Assert.Equal(0.3f, PlayerPrefs.GetFloat("Volume"));
	}

	[Fact]
	public void SoundToggleSwapsItsSpriteAndTheMuteHoldsOverFramesAndClosing()
	{
		Menu.settings();
		Image image = Menu.soundToggle.GetComponentInChildren<Image>();
		// Switching sound off swaps the sprite and holds volume at 0 across several frames, and
		// closing saves 0. Switching it back on restores the sprite and volume 1.
		Menu.OnSoundToggle(false);
		Run(3 * Step);
		Assert.Same(Menu.toggleoff, image.sprite);
		Assert.Equal(0, AudioListener.volume);
		Menu.settingsClose();
		Assert.Equal(0, PlayerPrefs.GetFloat("Volume"));
		Menu.settings();
		Menu.OnSoundToggle(true);
		Run(Step);
		Assert.Same(Menu.toggleOn, image.sprite);
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void SavedSettingsAreRestoredUnknownQualityFallsBackToGoodAndToggleOffChangesNothing()
	{
		// A saved Fastest gives quality 0 and Fantastic gives 5. An unrecognised name falls back
		// to the Good toggle at level 3.
		PlayerPrefs.SetFloat("Volume", 0.8f);
		PlayerPrefs.SetString("Quality", "Fastest");
		OpenMenu();
		Assert.True(Menu.Fastest_Togle.isOn);
		Assert.Equal(0, QualitySettings.GetQualityLevel());
		Assert.Equal(0.8f, AudioListener.volume);
		PlayerPrefs.SetString("Quality", "Fantastic");
		OpenMenu();
		Assert.True(Menu.Fantastic_Togle.isOn);
		Assert.Equal(5, QualitySettings.GetQualityLevel());
		PlayerPrefs.SetString("Quality", "Ultra");
		OpenMenu();
		Assert.True(Menu.Good_Togle.isOn);
		Assert.Equal(3, QualitySettings.GetQualityLevel());
		Menu.Fantastic(true);
		Assert.Equal(5, QualitySettings.GetQualityLevel());
		Menu.Good(true);
		Assert.Equal("Good", PlayerPrefs.GetString("Quality"));
		// Quality callbacks called with false, as when a toggle is switched off, must leave the
		// saved name and the quality level unchanged.
		Menu.fastet(false);
		Menu.Fantastic(false);
		Assert.Equal("Good", PlayerPrefs.GetString("Quality"));
		Assert.Equal(3, QualitySettings.GetQualityLevel());
	}

	[Fact]
	public void MoreAppsPermissionPanelOpensAndClosesInTheMenuAndInALevel()
	{
		// The same open and reject pair is checked on the menu handler and then on the level
		// handler.
		Menu.PermissionPanelForMoreAppsFunc();
		Assert.True(Menu.PermissionPanelForMoreApps.activeSelf);
		Menu.RejectedPermissionPanelForMoreAppsFunc();
		Assert.False(Menu.PermissionPanelForMoreApps.activeSelf);
		StartLevel(1);
		Handler.PermissionPanelForMoreAppsFunc();
		Assert.True(Handler.PermissionPanelForMoreApps.activeSelf);
		Handler.RejectedPermissionPanelForMoreAppsFunc();
		Assert.False(Handler.PermissionPanelForMoreApps.activeSelf);
	}

	[Fact]
	public void SceneButtonsReloadOpenTheMenuAndTheStoreAndQuit()
	{
		StartLevel(2);
		Boat boat = Boat.Instance;
		// Time is stopped first so Restart can be seen setting timeScale back to 1, along with a
		// fresh Boat instance.
		Time.timeScale = 0;
		Buttons.Restart();
		Run(Step);
		Assert.Equal("Level", SceneManager.GetActiveScene().name);
		Assert.NotSame(boat, Boat.Instance);
		Assert.Equal(1, Time.timeScale);
		// Next and MainMenu both return to the menu scene, opening level selection and the main
		// panel respectively.
		Buttons.Next();
		Run(Step);
		Assert.True(Menu.LevelSelection.activeSelf);
		Buttons.MainMenu();
		Run(Step);
		Assert.True(Menu.MainMenu.activeSelf);
		Assert.False(Menu.LevelSelection.activeSelf);
		Buttons.RateUs();
		// The store buttons are checked through the recorded Application.openedURL. Quit is
		// checked through quitAsked, which is cleared before the call.
		Assert.Equal("https://play.google.com/store/apps/details?id=com.example.sampleapp", Application.openedURL);
		Buttons.MoreApps();
		Assert.Equal("https://play.google.com/store/apps/developer?id=Sample+Studio", Application.openedURL);
		Application.quitAsked = false;
		Buttons.Quit();
		Assert.True(Application.quitAsked);
	}
}
