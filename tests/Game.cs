using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The scripts share PlayerPrefs, timeScale and statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh MainMenu with the prefs cleared, as the host drives it.
/// </summary>
public abstract class Game
{
	protected const float Step = 0.05f;

	protected Game()
	{
		PlayerLoop.Reset();
		PlayerPrefs.DeleteAll();
		CanvasPanelHandler.levelPanelOn = false;
		Scenes.Register();
		OpenMenu();
	}

	protected static void OpenMenu()
	{
		SceneManager.LoadScene("MainMenu");
		PlayerLoop.RunFrame(Step);
	}

	protected static CanvasPanelHandler Menu => CanvasPanelHandler.Instance;
	protected static GameOverAndCompleteHandler Handler => GameOverAndCompleteHandler.Instance;
	protected static LevelManager Manager => Object.FindObjectOfType<LevelManager>();

	protected static void Run(float seconds)
	{
		for (int i = 0; i < System.Math.Round(seconds / Step); i++)
		{
			PlayerLoop.RunFrame(Step);
		}
	}

	/// <summary>Starts level n from the menu, as its icon and the loading panel do, and runs past its set-up.</summary>
	protected static void StartLevel(int n)
	{
		if (SceneManager.GetActiveScene().name != "MainMenu")
		{
			OpenMenu();
		}
		Menu.PlayLevel(n);
		SceneManager.LoadScene("Level");
		Run(0.2f);
	}

	protected static void Trigger(GameObject receiver, string message, string other)
	{
		receiver.SendMessage(message, GameObject.Find(other).GetComponent<Collider>());
	}

	protected static T Named<T>(string name)
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	protected static bool Shown(Transform parent, int child) => parent.GetChild(child).gameObject.activeSelf;

	protected static PathFollow FirstShark => Named<PathFollow>("Shark1");

	protected static int Count(string ad) => Tapdaq.AdManager.Shown.Count(s => s == ad);
}
