using UnityEngine;
using UnityEngine.UI;

public class LevelIconController : MonoBehaviour 
{
	public int level;

	int unlockedLevel;
	int m;

	public static bool once;

	void Start () 
	{
		once = false;
		// OnlyOnce is never set to false here, so unlockedLevel is always read from the saved
		// progress.
		if (OnlyOnce) 
		{
			unlockedLevel = PlayerPrefs.GetInt ("BussLevelCompleted", 1);
		}

	}
	void Update () 
	{
		// Re-applied every frame. Levels up to the highest unlocked one get an enabled button,
		// with child 0 hidden and children 1 and 2 shown.
		if (level <= unlockedLevel) 
		{
			GetComponent<Button> ().enabled = true;

			//turning on star mechanism
			if (transform.childCount > 0) 
			{
				transform.GetChild (0).gameObject.SetActive (false);
				transform.GetChild (1).gameObject.SetActive (true);
				transform.GetChild (2).gameObject.SetActive (true);
			}
			PlayerPrefs.SetInt ("CurrentLevel", unlockedLevel + 1); //to access current level in panel Handler for on off panels
		
		} else 
		{
			GetComponent<Button> ().enabled = false;
		}

	}

	public static bool OnlyOnce = true;
}
