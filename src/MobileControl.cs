/*
 * Turns pointer presses on the UI element it sits on into a pressing flag, then acts in Update
 * according to the element's GameObject name. The static isButtonPressing is shared by every
 * instance: pressing Button_rev, Brake, Right or Left sets it, and Handbrake, Brake, Right or Left
 * clear it every frame they are not held. Start caches the boat's Rigidbody, so Boat.Instance must
 * be assigned before this Start runs.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class MobileControl : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
	public static MobileControl Instance = null;

	public bool pressing;

	public float turnSpeed = 1000.0f;

	public float accellerateSpeed = 1000.0f;

	private Rigidbody rbody;

	/// <summary>
	/// Static, so one value is shared across all buttons rather than one per button.
	/// </summary>
	private static bool isButtonPressing;

	public GameObject bicycle1;

	private void Start()
	{
		Instance = this;
		if (Boat.Instance.GetComponent<Rigidbody>())
		{
			rbody = Boat.Instance.GetComponent<Rigidbody>();
		}
	}

    public void OnPointerDown(PointerEventData eventData)
	{
		pressing = true;
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		pressing = false;
	}

	private void Update()
	{
		if (pressing)
		{
			// While held, this runs every frame: it calls Boat's own waterEffectDeActive and also
			// queues this class's method of the same name 1.5 s later, so a long press builds up
			// many pending Invokes.
			if (gameObject.name == "Button_rev")
			{
				isButtonPressing = true;
				print("Button_rev");
				Boat.Instance.waterEffectDeActive();
				Invoke("waterEffectDeActive", 1.5f);
			}
			if (gameObject.name == "Gas")
			{
			}
			if (gameObject.name == "Brake")
			{
				isButtonPressing = true;
				Boat.Instance.waterEffectDeActive();
			}
			if (gameObject.name == "Right")
			{
				isButtonPressing = true;
			}
			if (gameObject.name == "Left")
			{
				isButtonPressing = true;
			}
			if (gameObject.name == "FPSActive")
			{
			}
		}
		else
		{
			if (gameObject.name == "Gas" && !isButtonPressing)
			{
			}
			if (gameObject.name == "Handbrake")
			{
				isButtonPressing = false;
			}
			if (gameObject.name == "Brake")
			{
				isButtonPressing = false;
			}
			if (gameObject.name == "Right")
			{
				isButtonPressing = false;
			}
			if (gameObject.name == "Left")
			{
				isButtonPressing = false;
			}
		}
	}

	/// <summary>
	/// Uses the boat's children by index, so the boat needs at least six children, and reordering
	/// them changes which objects are hidden.
	/// </summary>
	private void waterEffectDeActive()
	{
		Boat.Instance.gameObject.transform.GetChild(4).gameObject.SetActive(false);
		Boat.Instance.gameObject.transform.GetChild(5).gameObject.SetActive(false);
	}

	private void waterEffectActive()
	{
		Boat.Instance.gameObject.transform.GetChild(4).gameObject.SetActive(true);
		Boat.Instance.gameObject.transform.GetChild(5).gameObject.SetActive(true);
	}

	private void kinematicActive()
	{
		Boat.Instance.GetComponent<Rigidbody>().isKinematic = true;
	}

	private void kinematicDeActive()
	{
		Boat.Instance.GetComponent<Rigidbody>().isKinematic = false;
	}
}
