/*
 * On any trigger entry, stops camera switching, shows the around-camera with its follow script
 * disabled, and raises game over 3 seconds later.
 */
using UnityEngine;

public class DestroyScript : MonoBehaviour 
{
	public GameObject backCamera;
	public GameObject aroundCamera;

	void OnTriggerEnter(Collider col)
	{
		FindObjectOfType<camSwitcher> ().enabled = false;
		aroundCamera.SetActive (true);
		FindObjectOfType<AroundCamera> ().enabled = false;
		Invoke ("GameOverPanelFunc", 3);
	}

	void GameOverPanelFunc()
	{
		GameOverAndCompleteHandler.Instance.GameOverFunc ();
	}
}
