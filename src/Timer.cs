using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts the level's minutes and seconds down on scaled time and shows them as m:ss. When the
/// time is up the level is over.
/// </summary>
public class Timer : MonoBehaviour
{
	public float minutes;
	public float seconds;

	void Update()
	{
		seconds -= Time.deltaTime;
		if (seconds < 0 && minutes > 0)
		{
			minutes--;
			seconds += 60;
		}
		if (seconds <= 0 && minutes <= 0)
		{
			seconds = 0;
			// Disabled so the level ends once.
			enabled = false;
			GameOverAndCompleteHandler.Instance.GameOverFunc ();
		}
		GetComponent<Text> ().text = minutes + ":" + ((int)seconds).ToString ("00");
	}
}
