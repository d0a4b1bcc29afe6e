// The engine host's part: plays levels 1 to <levels> in turn, as a new player would, through the
// game's own scripts on the stand-in engine.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
	const float Frame = 1f / 30;

	public static void Main(string[] args)
	{
		int levels = args.Length > 0 ? int.Parse (args[0]) : 1;
		Scenes.Register ();
		SceneManager.LoadScene ("MainMenu");
		PlayerLoop.RunFrame (Frame);
		Object.FindObjectOfType<ButtonScript> ().Play ();
		for (int level = 1; level <= levels; level++)
		{
			// The icons start on the frame after their panel opens and update on the next.
			PlayerLoop.RunFrame (Frame);
			PlayerLoop.RunFrame (Frame);
			LevelIconController icon = Object.FindObjectsOfType<LevelIconController> ().First (i => i.level == level);
			if (!icon.GetComponent<Button> ().enabled)
			{
				Console.WriteLine ("Level " + level + " is locked");
				return;
			}
			CanvasPanelHandler.Instance.PlayLevel (level);
			// The game's loading panel loads the level scene.
			SceneManager.LoadScene ("Level");
			Play (level);
			Object.FindObjectOfType<ButtonScript> ().Next ();
		}
	}

	static void Play(int level)
	{
		Console.WriteLine ("Level " + level);
		int frame = 0;
		void Run()
		{
			PlayerLoop.RunFrame (Frame);
			if (++frame % 30 == 0)
			{
				Console.WriteLine ("  {0:F0} s: boat at {1}, {2}, timer {3}", frame * Frame, Boat.Instance.transform.position,
					Boat.Instance.huntingText.text, Object.FindObjectOfType<LevelManager> ().TimerObj.GetComponent<Text> ().text);
			}
		}
		Input.SetAxis ("Vertical", 1);
		while (frame < 90)
		{
			Run ();
		}
		Input.SetAxis ("Vertical", 0);
		Console.WriteLine ("  skybox " + RenderSettings.skybox.name);
		// As the first-person weapon would, one shark at a time.
		PathFollow[] sharks = Object.FindObjectsOfType<PathFollow> ();
		for (int s = 0; s < Boat.totalhunt; s++)
		{
			sharks[s].GetComponentInChildren<SharkHealth> ().Die ();
			for (int f = 0; f < 45; f++)
			{
				Run ();
			}
		}
		GameOverAndCompleteHandler handler = GameOverAndCompleteHandler.Instance;
		while (!handler.GameOver.activeSelf && !handler.LevelComplete.activeSelf)
		{
			Run ();
		}
		Console.WriteLine ("  {0}; ended by {1}; stars {2}; highest unlocked level {3}", Boat.Instance.huntingText.text,
			handler.GameOver.activeSelf ? "GameOver" : "LevelComplete", PlayerPrefs.GetInt ("LevelKey" + level), PlayerPrefs.GetInt ("BussLevelCompleted", 1));
	}
}
