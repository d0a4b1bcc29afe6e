/*
 * Button handlers: Restart reloads the active scene with timeScale set back to 1, MainMenu and
 * Next load the menu scene differing only in the static flag that opens level selection, and
 * RateUs and MoreApps open fixed URLs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonScript : MonoBehaviour 
{
	public void Restart()
	{
		Time.timeScale = 1;
		SceneManager.LoadScene (SceneManager.GetActiveScene ().name);
	}
	public void MainMenu()
	{
		CanvasPanelHandler.levelPanelOn = false;
		SceneManager.LoadScene ("MainMenu");
	}
	public void Next()
	{
		CanvasPanelHandler.levelPanelOn = true;
		SceneManager.LoadScene ("MainMenu");
	}
	public void RateUs()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.sampleapp");
	}

	public void Play()
	{
		CanvasPanelHandler.Instance.LevelSelection.gameObject.SetActive (true);
	}

	public void Setting()
	{
		
	}

	public void MoreApps()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample+Studio");
	}

	public void Quit()
	{
		Application.Quit ();
	}
}
