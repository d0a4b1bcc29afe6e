/*
 * Die plays KnockBack, shows child 1, stops the parent's PathFollow, and after 1 s turns physics
 * on; once makes Boat.toHunt increase only one time.
 */
using UnityEngine;

public class SharkHealth : MonoBehaviour
{
	private bool once;

	public void Start()
	{
		once = true;
	}

	public void Die()
	{
		GetComponent<Animator>().Play("KnockBack");
		transform.GetChild(1).gameObject.SetActive(true);
		Invoke("EnableRigidbody", 1f);
		transform.parent.GetComponent<PathFollow>().enabled = false;
	}

	private void EnableRigidbody()
	{
		GetComponent<Rigidbody>().isKinematic = false;
		if (once)
		{
			Boat.Instance.toHunt++;
			once = false;
		}
	}
}
