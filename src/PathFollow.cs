/*
 * Moves this object along the Path waypoints in a loop at Speed units per second, always facing
 * the current waypoint. Within 10 units of the boat it plays SwimUp and schedules Bite 1.5 s
 * later. Once gates that trigger: it is cleared when the trigger fires and set again only when the
 * loop wraps, so the attack fires at most once per lap.
 */
using UnityEngine;

public class PathFollow : MonoBehaviour
{
	public Transform[] Path;

	public static PathFollow Instance;

	public float Speed = 2f;

	public float reachDist = 1f;

	public int CurrentPoint;

	private Animator anim;

	public bool Once;

	private void Start()
	{
		Instance = this;
		Once = true;
		anim = GetComponentInChildren<Animator>();
	}

	private void Update()
	{
		// Distance is measured before this frame's move, so the waypoint advances one frame after
		// it is first within reachDist.
		float distance = Vector3.Distance(Path[CurrentPoint].position, transform.position);
		transform.position = Vector3.MoveTowards(transform.position, Path[CurrentPoint].position, Time.deltaTime * Speed);
		transform.LookAt(Path[CurrentPoint].transform);
		if (distance <= reachDist)
		{
			CurrentPoint++;
		}
		// The wrap happens in the same frame as the increment, so the next frame's
		// Path[CurrentPoint] read stays in range.
		if (CurrentPoint >= Path.Length)
		{
			CurrentPoint = 0;
			Once = true;
		}
		if (Vector3.Distance(transform.position, Boat.Instance.transform.position) < 10f && Once)
		{
			anim.enabled = true;
			anim.Play("SwimUp");
			Invoke("Bite", 1.5f);
			Once = false;
		}
	}

	private void OnDrawGizmos()
	{
		if (Path.Length > 0)
		{
			for (int i = 0; i < Path.Length; i++)
			{
				if (Path[i] != null)
				{
					// Each sphere's radius is reachDist, which shows the arrival zone around each
					// waypoint. Null entries are skipped.
					Gizmos.DrawSphere(Path[i].position, reachDist);
				}
			}
		}
	}

	private void Swim()
	{
		anim.Play("Swim");
	}

	private void Snap()
	{
		anim.Play("Snap");
	}

	private void KnockBack()
	{
		anim.Play("KnockBack");
	}

	private void SwimDown()
	{
		anim.Play("SwimDown");
	}

	private void SwimUp()
	{
		anim.Play("SwimUp");
	}

	private void Bite()
	{
		anim.Play("Bite");
	}
}
