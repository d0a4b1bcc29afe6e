/*
 * Drives the boat with Rigidbody torque and force from the Horizontal and Vertical axes, shows the
 * shark count against a per-level target, and completes the level once the two match. Start reads
 * the played level and the unlock progress from PlayerPrefs and publishes this instance as
 * Instance. Entering the trigger named "Trigger Boundary" runs a one-time attack: the boat jumps
 * to the "Point" object, its input stops, shark children appear after 3 s and game over follows at
 * 6 s. Danger-zone triggers show and hide a warning, and the water-effect methods ramp particle
 * emission through the shared currValue.
 */
using UnityEngine;
using UnityEngine.UI;

public class Boat : MonoBehaviour 
{
	private Rigidbody rbody;
	/// <summary>
	/// Both are multiplied by the axis value and Time.deltaTime in Update.
	/// </summary>
	public float turnSpeed = 1000;
	public float accellerateSpeed = 1000;
	public static Boat Instance;

	/// <summary>
	/// onlyOnce guards the boundary attack sequence and once guards the level-complete call; Start
	/// sets both to true.
	/// </summary>
	bool onlyOnce;
	bool once;
	public GameObject MainCamera;
	public GameObject Canvas;
	public GameObject RFPSCanvas;
	public GameObject FPSCamera;
	public GameObject FPSEffects;
	public GameObject FPSPlayer;
	public GameObject FPSWeapons;
	public GameObject VisibleBody;
	public GameObject ObjectPoolingManager;
	public GameObject NPCManager;

	public GameObject Gas;
	public GameObject waterEffect1;
	public GameObject waterEffect2;

	/// <summary>
	/// unlockedLevel is the saved highest unlocked level (default 1); level is the level being
	/// played, 0 when nothing is saved.
	/// </summary>
	int unlockedLevel;
	int level;

	//counter for sharks hunting
	public GameObject Hunting;
	/// <summary>
	/// Start resets it to 0; this class never increments it and only compares it with totalhunt
	/// each frame.
	/// </summary>
	public int toHunt;

	//float value
	float currValue;

	//total hunting count for levels
	public static int totalhunt;

	//Text to update shark count
	public Text huntingText;
	public GameObject dangerZone;
	public GameObject dangerText;

	public GameObject pauseButtonInBoatCanvas;







	void Start ()
	{
		
		//Getting level's count for locking mechanim
		unlockedLevel = PlayerPrefs.GetInt ("BussLevelCompleted", 1);
		level =PlayerPrefs.GetInt("Level");

		// Only an active boat claims Instance and gets its Rigidbody and flags set.
		if(gameObject.activeInHierarchy)
		{
			//intializing hunting count to 0
			toHunt = 0;
			Instance = this;
			onlyOnce = true;
			once = true;
			rbody =  GetComponent<Rigidbody> ();
		}

		//asinng total hunts on select of levels
		if(PlayerPrefs.GetInt("Level")==1)
		{
			// Targets per level: 1→2, 2→3, 3–5→4, 6–8→5, 9–10→6; any other level leaves the static
			// totalhunt at whatever value it already held.
			totalhunt = 2;
		}
		else if(PlayerPrefs.GetInt("Level")==2)
		{
			totalhunt = 3;
		}
		else if(PlayerPrefs.GetInt("Level")==3||PlayerPrefs.GetInt("Level")==4||PlayerPrefs.GetInt("Level")==5)
		{
			totalhunt = 4;
		}
		else if(PlayerPrefs.GetInt("Level")==6||PlayerPrefs.GetInt("Level")==7||PlayerPrefs.GetInt("Level")==8)
		{
			totalhunt = 5;
		}
		else if(PlayerPrefs.GetInt("Level")==9||PlayerPrefs.GetInt("Level")==10)
		{
			totalhunt = 6;
		}
	}

	void Update () 
	{
	
		float x = Input.GetAxis ("Horizontal");
		float y = Input.GetAxis ("Vertical");
		// Torque is about the y axis only, so the boat yaws; e.g. x = 1 with turnSpeed 1000 and a
		// 0.02 s frame adds 20 units of torque.
		rbody.AddTorque (0, x *turnSpeed* Time.deltaTime,0);
		rbody.AddForce(transform.forward * y * accellerateSpeed * Time.deltaTime);



		//updating text of hunted 
		huntingText.text = "Sharks left: "+toHunt.ToString()+" / "+totalhunt.ToString();

		//level complete on finishing all hunts
		if(toHunt == totalhunt && once)
		{
			// once makes this run a single time, even though toHunt stays equal to totalhunt on
			// later frames.
			LevelCompleteFunc ();
			once = false;
		}
	}
	void OnTriggerEnter(Collider col)
	{

		//when boat enter danger zone text will be on screen
		if(col.GetComponent<DangerZone>())
		{
			// OnTriggerExit hides this text again when the boat leaves the zone.
			dangerText.SetActive (true);
			print ("Danger Enter");
		}



		//First Level
		if(PlayerPrefs.GetInt("Level") == 1 || PlayerPrefs.GetInt("Level") == 5 || PlayerPrefs.GetInt("Level") == 9 || PlayerPrefs.GetInt("Level") == 10)
		{
			
			//colliding with invisible collider cube attack from shark far away again in other level
			if(col.gameObject.name == "Trigger Boundary" && onlyOnce)
			{
				// onlyOnce stops a second boundary entry from restarting the timeline; both sharks
				// appear at 3 s and game over at 6 s.
				sharkAttack ();
				Invoke ("shark1Active", 3);
				Invoke ("shark2Active", 3);
				onlyOnce = false;
				Invoke ("gameOverFunction", 6);
			}

			//cahnge shark FBX with particle collider
			if(col.gameObject.tag == "AttackingShark")
			{
				// Children are addressed by sibling index, so reordering the boat's children in
				// the scene changes what these lines switch.
				gameObject.transform.GetChild (8).gameObject.SetActive (false);
				gameObject.transform.GetChild (9).gameObject.SetActive (false);
				gameObject.transform.GetChild (0).transform.GetChild (0).gameObject.SetActive (true);
				gameObject.transform.GetChild (6).transform.GetChild (0).gameObject.SetActive (true);
				gameObject.transform.GetChild (3).gameObject.SetActive (true);
				gameObject.transform.GetChild (7).gameObject.SetActive (true);
			}
		}

		//2nd Level
		else if(PlayerPrefs.GetInt("Level") == 2 || PlayerPrefs.GetInt("Level") == 3 || PlayerPrefs.GetInt("Level") == 4 || PlayerPrefs.GetInt("Level") == 6 || PlayerPrefs.GetInt("Level") == 7 || PlayerPrefs.GetInt("Level") == 8)
		{
			// In this level group children 8 and 9 are switched off on every trigger entry,
			// whatever the collider.
			gameObject.transform.GetChild (8).gameObject.SetActive (false);
			gameObject.transform.GetChild (9).gameObject.SetActive (false);

			if(col.gameObject.name == "Trigger Boundary" && onlyOnce)
			{
				// These levels use a single shark child, index 10.
				sharkAttack ();
				Invoke ("shark3Active", 3);
				onlyOnce = false;
				Invoke ("gameOverFunction", 6);
			}

			//cahnge shark FBX with particle collider
			if(col.gameObject.tag == "AttackingShark")
			{
				gameObject.transform.GetChild (2).gameObject.SetActive (false);
				gameObject.transform.GetChild (10).transform.GetChild (0).gameObject.SetActive (true);
				gameObject.transform.GetChild (11).gameObject.SetActive (true);
			}
		}

	}

	public void OnTriggerExit(Collider col)
	{
		if(col.GetComponent<DangerZone>())
		{
			dangerText.SetActive (false);
			print ("Danger Exit");
		}
	}



	void sharkAttack()
	{
		transform.position = GameObject.FindGameObjectWithTag ("Point").transform.position;
		transform.rotation = GameObject.FindGameObjectWithTag ("Point").transform.rotation;

		// Turning this component off stops Update, so input and the hunt check halt while the
		// queued Invoke calls still run.
		GetComponent<Boat> ().enabled = false;
		rbody.isKinematic = true;

		// Invoke finds methods by their name string, so renaming these methods or the shark and
		// game-over ones breaks the calls without a compile error.
		Invoke ("isKinematicDeActive", 0.5f);
		Invoke ("isKinematicActive", 1);

	}

	void shark1Active()
	{
		gameObject.transform.GetChild (0).gameObject.SetActive (true);
	}
	void shark2Active()
	{
		gameObject.transform.GetChild (6).gameObject.SetActive (true);

	}

	void shark3Active()
	{
		gameObject.transform.GetChild (10).gameObject.SetActive (true);
	}





	/// <summary>
	/// Switches from the first-person rig to the boat: every FPS object is turned off, and the main
	/// camera, boat canvas, pause button and child 2 are turned on.
	/// </summary>
	public void RFPSDeActive()
	{
		RFPSCanvas.SetActive (false);
		FPSCamera.SetActive (false);
		FPSEffects.SetActive (false);
		FPSPlayer.SetActive (false);
		FPSWeapons.SetActive (false);
		VisibleBody.SetActive (false);
		ObjectPoolingManager.SetActive (false);
		NPCManager.SetActive (false);
		MainCamera.SetActive (true);
		Canvas.SetActive (true);
		pauseButtonInBoatCanvas.SetActive (true);

		gameObject.transform.GetChild (2).gameObject.SetActive (true);
	}



	public void waterEffectGraduallyActive()
	{
		float desireVal = 300;
		// Each call closes a fraction deltaTime×0.5 of the gap to 300; e.g. at 0.02 s from 0 it
		// moves 1 %, to 3.
		currValue = Mathf.Lerp (currValue, desireVal, Time.deltaTime*0.5f);

		waterEffect1.gameObject.GetComponentInChildren<EllipsoidParticleEmitter>().maxEmission = currValue;
		waterEffect2.gameObject.GetComponentInChildren<EllipsoidParticleEmitter>().maxEmission = currValue;


	}

	public void waterEffectGraduallyDeActive()
	{
		float desireVal = 0;
		// Falls faster, closing deltaTime×2.5 of the gap; e.g. at 0.02 s from 300 it drops 5 %, to
		// 285.
		currValue = Mathf.Lerp (currValue, desireVal, Time.deltaTime*2.5f);

		waterEffect1.gameObject.GetComponentInChildren<EllipsoidParticleEmitter>().maxEmission = currValue;
		waterEffect2.gameObject.GetComponentInChildren<EllipsoidParticleEmitter>().maxEmission = currValue;
	}




	public void waterEffectDeActive()
	{
		// currValue is left unchanged, so a later gradual call resumes from its old value rather
		// than from 0.
		waterEffect1.gameObject.GetComponentInChildren<EllipsoidParticleEmitter>().maxEmission = 0;
		waterEffect2.gameObject.GetComponentInChildren<EllipsoidParticleEmitter>().maxEmission = 0;
	}


	public void gameOverFunction()
	{
		GameOverAndCompleteHandler.Instance.GameOverFunc ();
	}

	/// <summary>
	/// Advances the unlock only when the played level equals the highest unlocked one. For example,
	/// with unlockedLevel = 3 and level = 3 it stores 4, while replaying level 2 stores nothing.
	/// </summary>
	public void LevelCompleteFunc()
	{
		RFPSCanvas.SetActive (false);
		GameOverAndCompleteHandler.Instance.LevelCompleteFunc ();

		if(level==unlockedLevel)
		{
			PlayerPrefs.SetInt ("BussLevelCompleted",level+=1);
		}
	}

	/// <summary>
	/// Physics resumes 0.5 s into the attack, and the boat is held again at 1 s.
	/// </summary>
	public void isKinematicDeActive()
	{
		rbody.isKinematic = false;
	}
	public void isKinematicActive()
	{
		rbody.isKinematic = true;
	}
}
