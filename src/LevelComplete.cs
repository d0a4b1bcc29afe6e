using UnityEngine;

public class LevelComplete : MonoBehaviour 
{
	public static LevelComplete Instance;
	int i;
	int j;

	void Start () 
	{
		
		Instance = this;
		i = PlayerPrefs.GetInt ("BussLevelCompleted", 1);
		j = PlayerPrefs.GetInt ("Level");
	}

	void OnTriggerStay(Collider col)
	{
		
	}

	/// <summary>
	/// Uses the same unlock rule as Boat: the level advances only when the played level equals the
	/// highest unlocked one. Both values are read at Start.
	/// </summary>
	public void LevelCompleteFunc()
	{
		GameOverAndCompleteHandler.Instance.LevelCompleteFunc ();

		if(j==i)
		{
			PlayerPrefs.SetInt ("BussLevelCompleted",j+=1);
		}
	}

}
