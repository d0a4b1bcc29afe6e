/*
 * Picks which of three bicycle objects is active from stored preferences and points the camera
 * switcher at one of them, and maps the K key to a camera switch and the J key to playing this
 * object's audio. ActivateBicycle runs once in Awake and again from LevelManager.SetUpLevel
 * through the static Instance, which is only assigned in Start.
 */
using Facebook.Unity;
using UnityEngine;
using UnityEngine.UI;

public class LevelLogicHandling : MonoBehaviour
{
	public int bicycleNumber;

	public GameObject bicycle1;

	public GameObject bicycle2;

	public GameObject bicycle3;

	private bool cameraCheck;

	public Transform camSwitcher;

	public static LevelLogicHandling Instance;

	private void Awake()
	{
		ActivateBicycle();
	}

	private void Start()
	{
		// With no stored "Volume" key the listener volume falls back to 0.5.
		AudioListener.volume = PlayerPrefs.GetFloat("Volume", 0.5f);
        Instance = this;
		cameraCheck = true;
	}

	private void Update()
	{
		if (ControlFreak2.CF2Input.GetKeyDown("k"))
		{
			camSwitcher.GetComponent<camSwitcher>().SwitchCamera();
		}
		if (ControlFreak2.CF2Input.GetKeyDown("j"))
		{
			GetComponent<AudioSource>().Play();
		}
	}

	public void ActivateBicycle()
	{
		// A BusSelected value other than 1, 2 or 3 leaves bicycleNumber at its Inspector value,
		// and the next block then uses that value.
		if (PlayerPrefs.GetInt("BusSelected") == 1)
		{
			bicycleNumber = 1;
		}
		else if (PlayerPrefs.GetInt("BusSelected") == 2)
		{
			bicycleNumber = 2;
		}
		else if (PlayerPrefs.GetInt("BusSelected") == 3)
		{
			bicycleNumber = 3;
		}
		if (bicycleNumber == 1)
		{

            bicycle1.gameObject.SetActive(true);
   			bicycle2.gameObject.SetActive(false);
			bicycle3.gameObject.SetActive(false);
		}
		else if (bicycleNumber == 2)
		{
			bicycle1.gameObject.SetActive(false);
            bicycle2.gameObject.SetActive(true);
			bicycle3.gameObject.SetActive(false);
		}
		else if (bicycleNumber == 3)
		{
			bicycle1.gameObject.SetActive(false);
			bicycle2.gameObject.SetActive(false);
			bicycle3.gameObject.SetActive(true);
		}
		// This block runs after the selection above and only switches one bicycle on and retargets
		// the camera, without switching others off. For example, BusSelected 1 with Level 8 leaves
		// both bicycle1 and bicycle2 active, with the camera on bicycle2.
		if (PlayerPrefs.GetInt("Level") <= 6)
		{
			bicycle1.SetActive(true);
			camSwitcher.GetComponent<camSwitcher>().cameraTarget = bicycle1.transform;
		}
		else if (PlayerPrefs.GetInt("Level") <= 13 && PlayerPrefs.GetInt("Level") > 6)
		{
			bicycle2.SetActive(true);
			camSwitcher.GetComponent<camSwitcher>().cameraTarget = bicycle2.transform;
		}
		else if (PlayerPrefs.GetInt("Level") > 13)
		{
			bicycle3.SetActive(true);
			camSwitcher.GetComponent<camSwitcher>().cameraTarget = bicycle3.transform;
		}
	}
}
