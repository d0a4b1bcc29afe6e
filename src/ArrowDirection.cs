using UnityEngine;

public class ArrowDirection : MonoBehaviour
{
	public Transform target;
	Vector3 temp1;
	Vector3 temp2;

	void Start ()
	{
		
	}
	
	/// <summary>
	/// Follows only the boat's x, z and yaw. The arrow keeps its own height and its x and z tilt.
	/// </summary>
	void Update ()
	{
		target = FindObjectOfType<Boat> ().transform;
		temp1 = transform.position;
		temp2 = transform.eulerAngles;

		if(target)
		{
			temp1.x = target.position.x;
			temp1.z = target.position.z;
			transform.position = temp1;

			temp2.y = target.eulerAngles.y;
			transform.eulerAngles = temp2;
		}
	}
}
