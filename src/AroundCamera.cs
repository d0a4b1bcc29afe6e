/*
 * Copies the pose of the CamPoint-tagged object, found on enable, onto this object every frame.
 */
using UnityEngine;

public class AroundCamera : MonoBehaviour
{
	public GameObject target;

	void OnEnable()
	{
		target = GameObject.FindGameObjectWithTag ("CamPoint");
	}

	void Update()
	{
		this.transform.position = target.transform.position;
		this.transform.rotation = target.transform.rotation;
	}
}
