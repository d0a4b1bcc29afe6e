/*
 * Each frame moves toward lookAt plus (-10, 5, -6.5), covering 12.5% of the remaining gap when
 * smoothing is on, then faces lookAt.
 */
using UnityEngine;

public class SmoothCamera : MonoBehaviour
{
	public Transform lookAt;

	private bool smooth = true;

	private float smoothSpeed = 0.125f;

	private Vector3 offset = new Vector3(-10f, 5f, -6.5f);

	private void Update()
	{
		Vector3 position = lookAt.transform.position + offset;
		if (smooth)
		{
			// The Lerp is per frame, so at higher frame rates the camera closes the gap faster.
			position = Vector3.Lerp(transform.position, position, smoothSpeed);
		}
		transform.position = position;
		transform.LookAt(lookAt);
	}
}
