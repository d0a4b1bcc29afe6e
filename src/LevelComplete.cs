/*
 * Singleton that reads the played level and the highest unlocked level in Start; on completion it
 * shows the complete panel and advances the unlock when the two match.
 */
using UnityEngine;

public class LevelComplete : MonoBehaviour 
{
	public static LevelComplete Instance;
	int unlockedLevel;
	int level;

	void Start () 
	{
		
		Instance = this;
		unlockedLevel = PlayerPrefs.GetInt ("BussLevelCompleted", 1);
		level = PlayerPrefs.GetInt ("Level");
	}

	void OnTriggerStay(Collider col)
	{
		
	}

	public void LevelCompleteFunc()
	{
		GameOverAndCompleteHandler.Instance.LevelCompleteFunc ();

		if(level==unlockedLevel)
		{
			PlayerPrefs.SetInt ("BussLevelCompleted",level+=1);
		}
	}

}
