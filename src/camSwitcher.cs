using UnityEngine;

/// <summary>
/// Keeps the camera rig on the chosen vehicle and shows one of its child cameras at a time.
/// </summary>
public class camSwitcher : MonoBehaviour
{
	public Transform cameraTarget;

	int current;

	void LateUpdate()
	{
		transform.position = cameraTarget.position;
		transform.rotation = cameraTarget.rotation;
	}

	/// <summary>
	/// Shows the next child camera, wrapping round after the last.
	/// </summary>
	public void SwitchCamera()
	{
		current = (current + 1) % transform.childCount;
		for (int i = 0; i < transform.childCount; i++)
		{
			transform.GetChild (i).gameObject.SetActive (i == current);
		}
	}
}
