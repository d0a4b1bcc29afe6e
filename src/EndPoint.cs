/*
 * Any collider entering this trigger completes the level through LevelComplete's singleton.
 */
using UnityEngine;

public class EndPoint : MonoBehaviour 
{
	void Start () 
	{
		
	}
	
	void Update () 
	{
		
	}

	void OnTriggerEnter(Collider col)
	{
		LevelComplete.Instance.LevelCompleteFunc ();
	}
	void OnTriggerExit(Collider col)
	{
		
	}

}
