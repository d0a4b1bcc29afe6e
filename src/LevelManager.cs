/*
 * Builds the current level from the stored "Level" preference: the weather look, the active
 * bicycle, its spawn pose and the countdown time. Awake, and OnApplicationPause on resume,
 * initialise the Facebook SDK if needed and then log an app activation. Start schedules
 * SetUpLevel. SetUpLevel picks the rainy or sunny setup, has LevelLogicHandling choose the
 * bicycle, then enables the level object, places the tagged bicycle and writes minutes and seconds
 * into the Timer component. RealTime holds the total in seconds and counts down every frame in
 * Update.
 */
using Facebook.Unity;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelManager : MonoBehaviour
{
	/// <summary>
	/// Indexed by level number minus one, so level 20 reads element 19; Position and Rotation use
	/// the same index.
	/// </summary>
	public GameObject[] Levels;

	public Vector3[] Position;

	/// <summary>
	/// Euler angles in degrees, applied as the bicycle's local rotation.
	/// </summary>
	public Vector3[] Rotation;

	private int level;

    public Material skyBoxRainy;

    public Material skyBoxSunny;

	public GameObject camSwitcher;

	public GameObject bicycle1;

	public GameObject bicycle2;

	public GameObject bicycle3;

	/// <summary>
	/// Timer is the object switched on for the level, while TimerObj is the object whose Timer
	/// component receives the minutes and seconds.
	/// </summary>
	public GameObject Timer;

	public GameObject TimerObj;

	public GameObject directionalLight;

	/// <summary>
	/// Seconds left. It drops by the frame time every frame with no lower bound, so it goes
	/// negative once time runs out.
	/// </summary>
	public float RealTime;
	private void Awake()
	{
		if (!FB.IsInitialized)
		{
			// FB.Init completes asynchronously, so ActivateApp waits in its callback until the SDK
			// is ready.
			FB.Init(delegate
			{
				FB.ActivateApp();
			});
		}
		else
		{
			FB.ActivateApp();
		}
	}
	private void OnApplicationPause(bool pauseStatus)
    {
        // pauseStatus is false when the app comes back to the foreground, so activation is logged
        // again on each resume.
        if (!pauseStatus)
        {
            if (!FB.IsInitialized)
            {
                FB.Init(delegate
                {
                    FB.ActivateApp();
                });
            }
            else
            {
                FB.ActivateApp();
            }
        }
    }

	private void Start()
	{
		// The 0.1 s delay lets every Start run first, including the one that sets
		// LevelLogicHandling.Instance, which SetUpLevel dereferences.
		Invoke("SetUpLevel", 0.1f);
		AudioListener.volume = PlayerPrefs.GetFloat("Volume", 0.5f);
	}

	private void Update()
	{
		// Update is already running before SetUpLevel, so during the first 0.1 s RealTime counts
		// down from its Inspector value.
		RealTime -= Time.deltaTime;
	}

	private void SetUpLevel()
	{
		// Time.timeScale is global and survives scene loads, so the level always starts at normal
		// speed.
		Time.timeScale = 1f;
		// Every third level (3, 6, 9, 12, 15, 18) is rainy. Level 9 gets the rainy setup, level 10
		// the sunny one, and levels 19 and 20 are sunny.
		if (PlayerPrefs.GetInt("Level") == 3 || PlayerPrefs.GetInt("Level") == 6 || PlayerPrefs.GetInt("Level") == 9 || PlayerPrefs.GetInt("Level") == 12 || PlayerPrefs.GetInt("Level") == 15 || PlayerPrefs.GetInt("Level") == 18)
		{
            RenderSettings.skybox = skyBoxRainy;
            // The first child of each bicycle is switched on only here. The sunny branch does not
            // switch it off, so it keeps its scene state there.
            bicycle1.gameObject.transform.GetChild(0).gameObject.SetActive(true);
            bicycle2.gameObject.transform.GetChild(0).gameObject.SetActive(true);
            bicycle3.gameObject.transform.GetChild(0).gameObject.SetActive(true);
			// On rainy levels the light drops to 0.4 and fog is enabled. The sunny branch leaves
			// both at their scene values.
			directionalLight.GetComponent<Light>().intensity = 0.4f;
			RenderSettings.fog = true;
            // Exposure is written on whichever skybox material was just assigned: 0.7 for the
            // rainy one and 1 for the sunny one.
            RenderSettings.skybox.SetFloat("_Exposure", 0.7f);

		}
		else
		{
            RenderSettings.skybox = skyBoxSunny;
            RenderSettings.skybox.SetFloat("_Exposure", 1f);
        }
		// This must come before the tag searches below, because FindGameObjectWithTag only finds
		// active objects. If more than one tagged bicycle is active, which one it returns is not
		// defined.
		LevelLogicHandling.Instance.ActivateBicycle();
		// A stored level outside 1 to 20 matches no case, so no level object, pose or timer is set
		// up.
		level = PlayerPrefs.GetInt("Level");
		switch (level)
		{
		case 1:
			Levels[0].gameObject.SetActive(true);
			// Each call runs its own scene search for the tag. Position is set in world space and
			// rotation in local space.
			GameObject.FindGameObjectWithTag("Bicycle").transform.position = Position[0];
			GameObject.FindGameObjectWithTag("Bicycle").transform.localEulerAngles = Rotation[0];
			Timer.gameObject.SetActive(true);

             TimerObj.GetComponent<Timer>().minutes = 3.0f;
			TimerObj.GetComponent<Timer>().seconds = 10.0f;

            // 3 minutes and 10 seconds give 3 * 60 + 10 = 190 seconds, the longest of the twenty
            // levels.
            RealTime = ((TimerObj.GetComponent<Timer>().minutes * 60) +  TimerObj.GetComponent<Timer>().seconds);
			break;
		case 2:
			Levels[1].gameObject.SetActive(true);
			GameObject.FindGameObjectWithTag("Bicycle").transform.position = Position[1];
			GameObject.FindGameObjectWithTag("Bicycle").transform.localEulerAngles = Rotation[1];
			Timer.gameObject.SetActive(true);
			TimerObj.GetComponent<Timer>().minutes = 2.0f;
			TimerObj.GetComponent<Timer>().seconds = 40.0f;

            // 2 * 60 + 40 = 160 seconds.
            RealTime = ((TimerObj.GetComponent<Timer>().minutes * 60) + TimerObj.GetComponent<Timer>().seconds);
			break;
		case 3:
			Levels[2].gameObject.SetActive(true);
			GameObject.FindGameObjectWithTag("Bicycle").transform.position = Position[2];
            GameObject.FindGameObjectWithTag("Bicycle").transform.localEulerAngles = Rotation[2];
			Timer.gameObject.SetActive(true);
			TimerObj.GetComponent<Timer>().minutes = 1.0f;
			TimerObj.GetComponent<Timer>().seconds = 0.0f;

            // 1 * 60 + 0 = 60 seconds, the shortest of all levels. This is also a rainy level.
            RealTime = (TimerObj.GetComponent<Timer>().minutes * 60) + TimerObj.GetComponent<Timer>().seconds;
            break;
		case 4:
			Levels[3].gameObject.SetActive(true);
			GameObject.FindGameObjectWithTag("Bicycle").transform.position = Position[3];
			GameObject.FindGameObjectWithTag("Bicycle").transform.localEulerAngles = Rotation[3];
			Timer.gameObject.SetActive(true);
			TimerObj.GetComponent<Timer>().minutes = 1.0f;
            TimerObj.GetComponent<Timer>().seconds = 40.0f;

            RealTime = (TimerObj.GetComponent<Timer>().minutes * 60) + TimerObj.GetComponent<Timer>().seconds;
            break;
		case 5:
			Levels[4].gameObject.SetActive(true);
			GameObject.FindGameObjectWithTag("Bicycle").transform.position = Position[4];
			GameObject.FindGameObjectWithTag("Bicycle").transform.localEulerAngles = Rotation[4];
			Timer.gameObject.SetActive(true);
			TimerObj.GetComponent<Timer>().minutes = 1.0f;
			TimerObj.GetComponent<Timer>().seconds = 40.0f;

            RealTime = (TimerObj.GetComponent<Timer>().minutes * 60) + TimerObj.GetComponent<Timer>().seconds;
			break;
		case 6:
			Levels[5].gameObject.SetActive(true);
			GameObject.FindGameObjectWithTag("Bicycle").transform.position = Position[5];
			GameObject.FindGameObjectWithTag("Bicycle").transform.localEulerAngles = Rotation[5];
			Timer.gameObject.SetActive(true);
			TimerObj.GetComponent<Timer>().minutes = 1.0f;
			TimerObj.GetComponent<Timer>().seconds = 30.0f;

            // 1 * 60 + 30 = 90 seconds on this rainy level.
            RealTime = (TimerObj.GetComponent<Timer>().minutes * 60) + TimerObj.GetComponent<Timer>().seconds;
            break;
		case 7:
			Levels[6].gameObject.SetActive(true);
			GameObject.FindGameObjectWithTag("Bicycle").transform.position = Position[6];
			GameObject.FindGameObjectWithTag("Bicycle").transform.localEulerAngles = Rotation[6];
			Timer.gameObject.SetActive(true);
			TimerObj.GetComponent<Timer>().minutes = 1.0f;
			TimerObj.GetComponent<Timer>().seconds = 55.0f;

            // 1 * 60 + 55 = 115 seconds.
            RealTime = (TimerObj.GetComponent<Timer>().minutes * 60) + TimerObj.GetComponent<Timer>().seconds;
            break;
		case 8:
			Levels[7].gameObject.SetActive(true);
			GameObject.FindGameObjectWithTag("Bicycle").transform.position = Position[7];
			GameObject.FindGameObjectWithTag("Bicycle").transform.localEulerAngles = Rotation[7];
			Timer.gameObject.SetActive(true);
			TimerObj.GetComponent<Timer>().minutes = 1.0f;
			TimerObj.GetComponent<Timer>().seconds = 30.0f;

            RealTime = (TimerObj.GetComponent<Timer>().minutes * 60) + TimerObj.GetComponent<Timer>().seconds;
            break;
		case 9:
			Levels[8].gameObject.SetActive(true);
			GameObject.FindGameObjectWithTag("Bicycle").transform.position = Position[8];
			GameObject.FindGameObjectWithTag("Bicycle").transform.localEulerAngles = Rotation[8];
			Timer.gameObject.SetActive(true);
			TimerObj.GetComponent<Timer>().minutes = 1.0f;
			TimerObj.GetComponent<Timer>().seconds = 35.0f;

            RealTime = (TimerObj.GetComponent<Timer>().minutes * 60) + TimerObj.GetComponent<Timer>().seconds;
            break;
		case 10:
			Levels[9].gameObject.SetActive(true);
			GameObject.FindGameObjectWithTag("Bicycle").transform.position = Position[9];
			GameObject.FindGameObjectWithTag("Bicycle").transform.localEulerAngles = Rotation[9];
			Timer.gameObject.SetActive(true);
			TimerObj.GetComponent<Timer>().minutes = 1.0f;
			TimerObj.GetComponent<Timer>().seconds = 50.0f;

            RealTime = (TimerObj.GetComponent<Timer>().minutes * 60) + TimerObj.GetComponent<Timer>().seconds;
            break;
		case 11:
			Levels[10].gameObject.SetActive(true);
			GameObject.FindGameObjectWithTag("Bicycle").transform.position = Position[10];
			GameObject.FindGameObjectWithTag("Bicycle").transform.localEulerAngles = Rotation[10];
			Timer.gameObject.SetActive(true);
			TimerObj.GetComponent<Timer>().minutes = 1.0f;
			TimerObj.GetComponent<Timer>().seconds = 40.0f;

            RealTime = (TimerObj.GetComponent<Timer>().minutes * 60) + TimerObj.GetComponent<Timer>().seconds;
            break;
		case 12:
			Levels[11].gameObject.SetActive(true);
			GameObject.FindGameObjectWithTag("Bicycle").transform.position = Position[11];
			GameObject.FindGameObjectWithTag("Bicycle").transform.localEulerAngles = Rotation[11];
			Timer.gameObject.SetActive(true);
			TimerObj.GetComponent<Timer>().minutes = 1.0f;
			TimerObj.GetComponent<Timer>().seconds = 50.0f;

            RealTime = (TimerObj.GetComponent<Timer>().minutes * 60) + TimerObj.GetComponent<Timer>().seconds;
            break;
		case 13:
			Levels[12].gameObject.SetActive(true);
			GameObject.FindGameObjectWithTag("Bicycle").transform.position = Position[12];
			GameObject.FindGameObjectWithTag("Bicycle").transform.localEulerAngles = Rotation[12];
			Timer.gameObject.SetActive(true);
			TimerObj.GetComponent<Timer>().minutes = 1.0f;
			TimerObj.GetComponent<Timer>().seconds = 40.0f;

            RealTime = (TimerObj.GetComponent<Timer>().minutes * 60) + TimerObj.GetComponent<Timer>().seconds;
            break;
		case 14:
			Levels[13].gameObject.SetActive(true);
			GameObject.FindGameObjectWithTag("Bicycle").transform.position = Position[13];
			GameObject.FindGameObjectWithTag("Bicycle").transform.localEulerAngles = Rotation[13];
			Timer.gameObject.SetActive(true);
			TimerObj.GetComponent<Timer>().minutes = 1.0f;
			TimerObj.GetComponent<Timer>().seconds = 10.0f;

            // 1 * 60 + 10 = 70 seconds, the second shortest after level 3.
            RealTime = (TimerObj.GetComponent<Timer>().minutes * 60) + TimerObj.GetComponent<Timer>().seconds;
            break;
		case 15:
			Levels[14].gameObject.SetActive(true);
			GameObject.FindGameObjectWithTag("Bicycle").transform.position = Position[14];
			GameObject.FindGameObjectWithTag("Bicycle").transform.localEulerAngles = Rotation[14];
			Timer.gameObject.SetActive(true);
			TimerObj.GetComponent<Timer>().minutes = 1.0f;
			TimerObj.GetComponent<Timer>().seconds = 20.0f;

            // 1 * 60 + 20 = 80 seconds on this rainy level.
            RealTime = (TimerObj.GetComponent<Timer>().minutes * 60) + TimerObj.GetComponent<Timer>().seconds;
            break;
		case 16:
			Levels[15].gameObject.SetActive(true);
			GameObject.FindGameObjectWithTag("Bicycle").transform.position = Position[15];
			GameObject.FindGameObjectWithTag("Bicycle").transform.localEulerAngles = Rotation[15];
			Timer.gameObject.SetActive(true);
			TimerObj.GetComponent<Timer>().minutes = 1.0f;
			TimerObj.GetComponent<Timer>().seconds = 45.0f;

            RealTime = (TimerObj.GetComponent<Timer>().minutes * 60) + TimerObj.GetComponent<Timer>().seconds;
            break;
		case 17:
			Levels[16].gameObject.SetActive(true);
			GameObject.FindGameObjectWithTag("Bicycle").transform.position = Position[16];
			GameObject.FindGameObjectWithTag("Bicycle").transform.localEulerAngles = Rotation[16];
			Timer.gameObject.SetActive(true);
			TimerObj.GetComponent<Timer>().minutes = 1.0f;
			TimerObj.GetComponent<Timer>().seconds = 45.0f;

            RealTime = (TimerObj.GetComponent<Timer>().minutes * 60) + TimerObj.GetComponent<Timer>().seconds;
            break;
		case 18:
			Levels[17].gameObject.SetActive(true);
			GameObject.FindGameObjectWithTag("Bicycle").transform.position = Position[17];
			GameObject.FindGameObjectWithTag("Bicycle").transform.localEulerAngles = Rotation[17];
			Timer.gameObject.SetActive(true);
			TimerObj.GetComponent<Timer>().minutes = 1.0f;
			TimerObj.GetComponent<Timer>().seconds = 40.0f;

            RealTime = (TimerObj.GetComponent<Timer>().minutes * 60) + TimerObj.GetComponent<Timer>().seconds;
            break;
		case 19:
			Levels[18].gameObject.SetActive(true);
			GameObject.FindGameObjectWithTag("Bicycle").transform.position = Position[18];
			GameObject.FindGameObjectWithTag("Bicycle").transform.localEulerAngles = Rotation[18];
			Timer.gameObject.SetActive(true);
			TimerObj.GetComponent<Timer>().minutes = 1.0f;
			TimerObj.GetComponent<Timer>().seconds = 40.0f;

            RealTime = (TimerObj.GetComponent<Timer>().minutes * 60) + TimerObj.GetComponent<Timer>().seconds;
            break;
		case 20:
			// Level 20 reads index 19, so Levels, Position and Rotation each need at least twenty
			// entries.
			Levels[19].gameObject.SetActive(true);
			GameObject.FindGameObjectWithTag("Bicycle").transform.position = Position[19];
			GameObject.FindGameObjectWithTag("Bicycle").transform.localEulerAngles = Rotation[19];
			Timer.gameObject.SetActive(true);
			TimerObj.GetComponent<Timer>().minutes = 1.0f;
			TimerObj.GetComponent<Timer>().seconds = 35.0f;

            // 1 * 60 + 35 = 95 seconds.
            RealTime = (TimerObj.GetComponent<Timer>().minutes * 60) + TimerObj.GetComponent<Timer>().seconds;
            break;
		}
	}
}
