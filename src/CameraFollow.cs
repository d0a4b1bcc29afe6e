/*
 * Moves this object to the target's position after every frame's updates.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour 
{
	public Transform Target;

	void LateUpdate()
	{
		transform.position = new Vector3 (Target.position.x, Target.position.y, Target.position.z);
	}
}
