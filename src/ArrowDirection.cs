/*
 * Keeps this marker over the Boat each frame, copying only its x, z and yaw while keeping its own
 * height and tilt; the Boat is searched anew every frame.
 */
using UnityEngine;

public class ArrowDirection : MonoBehaviour
{
	public Transform target;
	Vector3 position;
	Vector3 angles;

	void Start ()
	{
		
	}
	
	void Update ()
	{
		target = FindObjectOfType<Boat> ().transform;
		position = transform.position;
		angles = transform.eulerAngles;

		if(target)
		{
			position.x = target.position.x;
			position.z = target.position.z;
			transform.position = position;

			angles.y = target.eulerAngles.y;
			transform.eulerAngles = angles;
		}
	}
}
